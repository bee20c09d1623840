/*
 * Creates a pre-registration by posting PreRegistrationData as JSON to api/v1/preregistrations and
 * returning the server's PreRegistration. PreRegistrationService implements the same interface and
 * differs only in its route, so the class a caller constructs decides which endpoint is used.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    internal sealed class OnPremisePreRegistrationService : RestServiceBase, IPreRegistrationsService
    {
        public OnPremisePreRegistrationService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }

        public async Task<PreRegistration> CreatePreregistration(PreRegistrationData preRegistration, CancellationToken cancellationToken = default)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/preregistrations");
            request.Content = GetBodyAsJson(preRegistration);

            // A non-success status throws in the base before the body is read.
            return await ExecuteAsync<PreRegistration>(request, cancellationToken);
        }
    }
}
