/*
 * Internal contract for the environment, serial and validation-email calls. Each call takes
 * request settings and an access token, and the create and email calls also take a request object.
 */
using Galbemex.CustomerPortal.Core;

namespace DraneTia.CustomerPortal.CytaDor.DraneTiaNet
{
    internal interface IDraneTiaNetService
    {
        string GetSerial(RequestSettings settings, string accessToken);
        DraneTiaNetEnvironment GetDraneTiaNetEnvironment(RequestSettings settings, string accessToken);
        NewDraneTiaNetEnvironmentData CreateDraneTiaNetEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaNetEnvironmentRequest createDraneTiaNetEnvironmentRequest);
        EmailValidationModel SendValidationEmail(RequestSettings settings, string accessToken, EmailValidationRequest emailValidationRequest);
    }
}
