/*
 * Manages client registrations. It blocks a registration by PUT with a JSON body, lists
 * registrations for a license code in pages keyed by a Guid, and lists the bank accounts tied to
 * one registration. The license code is URL-encoded in each query that carries it.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace DraneTia.EBanking.ServiceClient.Rest;

internal sealed class ClientRegistrationsService : RestServiceBase, IClientRegistrationsService
{
    public ClientRegistrationsService(HttpClient httpClient, ConnectionSettings connectionSettings)
        : base(httpClient, connectionSettings)
    {
    }

    public async Task BlockRegistration(BlockClientRequest blockClientRequest, CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Put, "api/v1/clients");
        request.Content = GetBodyAsJson(blockClientRequest);
        await ExecuteAsync(request, cancellationToken);
    }

    public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountsOfRegistration(string licenseCode, Guid registrationId, CancellationToken cancellationToken = new())
    {
        // The registration Guid goes into the path in its hyphenated 36-character form.
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v1/clients/{registrationId}/accounts?{nameof(licenseCode)}={HttpUtility.UrlEncode(licenseCode)}");
        return await ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
    }

    public async Task<IEnumerable<RegistrationDto>> GetRegistrations(string licenseCode, Guid startAfterKey, CancellationToken cancellationToken = new())
    {
        // Here startAfterKey is a Guid written in hyphenated form, unlike the string key that the
        // back-office account listing takes.
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v1/clients?{nameof(licenseCode)}={HttpUtility.UrlEncode(licenseCode)}&{nameof(startAfterKey)}={startAfterKey}");
        return await ExecuteAsync<IEnumerable<RegistrationDto>>(request, cancellationToken);
    }
}
