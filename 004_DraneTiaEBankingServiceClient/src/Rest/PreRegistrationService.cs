/*
 * Creates a pre-registration by posting PreRegistrationData as JSON to the application
 * preregistrations route and returning the server's PreRegistration.
 * OnPremisePreRegistrationService has the same shape but uses api/v1/preregistrations, so the
 * constructed class picks the endpoint.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    internal sealed class PreRegistrationService : RestServiceBase, IPreRegistrationsService
    {
        public PreRegistrationService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }

        public async Task<PreRegistration> CreatePreregistration(PreRegistrationData preRegistration, CancellationToken cancellationToken = default)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/vismaapplications/preregistrations");
            request.Content = GetBodyAsJson(preRegistration);

            // A non-success status throws in the base before the body is read.
            return await ExecuteAsync<PreRegistration>(request, cancellationToken);
        }
    }
}
