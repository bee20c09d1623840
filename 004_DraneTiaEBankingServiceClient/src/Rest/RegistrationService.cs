/*
 * Activates a licence by posting the activation request to api/v1/registrations. The Base64
 * certificate in the reply is turned into raw bytes for the caller.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using DraneTia.EBanking.RestApi.v1.Contracts;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    internal sealed class RegistrationService : RestServiceBase, IRegistrationService
    {
        public RegistrationService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }



        public async Task<LicenseActivationResult> ActivateLicense(LicenseActivationRequest licenseActivationRequest, CancellationToken cancellationToken = default)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/registrations"))
            {
                request.Content = GetBodyAsJson(licenseActivationRequest);
                LicenseActivationResultInternal result = await ExecuteAsync<LicenseActivationResultInternal>(request, cancellationToken);
                
                // The decoding happens outside ExecuteAsync. A malformed Base64 string therefore
                // throws FormatException and a null one throws ArgumentNullException, and neither
                // is wrapped in ServiceException.
                return new LicenseActivationResult
                {
                    Certificate = Convert.FromBase64String(result.Certificate)
                };
            }
        }
    }
}
