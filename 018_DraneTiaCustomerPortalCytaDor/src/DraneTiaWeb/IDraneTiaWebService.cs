/*
 * Internal contract for reading and creating web environments from request settings and an access
 * token.
 */
using Galbemex.CustomerPortal.Core;

namespace DraneTia.CustomerPortal.CytaDor.DraneTiaWeb
{
    internal interface IDraneTiaWebService
    {
        DraneTiaWebEnvironment GetDraneTiaWebEnvironment(RequestSettings settings, string accessToken);
        NewDraneTiaWebEnvironmentData CreateDraneTiaWebEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaWebEnvironmentRequest createDraneTiaWebEnvironmentRequest);
    }
}
