/*
 * Reads and patches the application details through one route. GetApplicationDetails sends a GET
 * and returns the typed result of the inherited ExecuteAsync, and PatchApplication sends the
 * update rows as a JSON body with PATCH to the same path.
 */
using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.ServiceClient.Rest;

internal sealed class ApplicationService : RestServiceBase, IApplicationService
{
    public ApplicationService(HttpClient httpClient, ConnectionSettings connectionSettings)
        : base(httpClient, connectionSettings)
    {
    }

    public async Task<ApplicationDetails> GetApplicationDetails(CancellationToken cancellationToken = new())
    {
        // The path is relative, so it relies on the BaseAddress the factory sets on the shared
        // HttpClient; using disposes the request once the awaited call finishes.
        using var request = new HttpRequestMessage(HttpMethod.Get, "api/v1/vismaapplications/application");
        return await ExecuteAsync<ApplicationDetails>(request, cancellationToken);
    }

    public async Task PatchApplication(PatchUpdateRow[] applicationUpdates, CancellationToken cancellationToken = new())
    {
        // The method is built from its name string, and disposing this request also disposes the
        // JSON content assigned below.
        using var request = new HttpRequestMessage(new HttpMethod("PATCH"), "api/v1/vismaapplications/application");
        request.Content = GetBodyAsJson(applicationUpdates);
        await ExecuteAsync(request, cancellationToken);
    }
}
