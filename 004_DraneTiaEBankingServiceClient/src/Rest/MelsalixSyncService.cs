/*
 * Mirrors four back-office calls on the melsalix routes. A POST starts a license update and
 * returns a Guid, a PUT uploads the licenses, and a DELETE with a Guid in the query ends the
 * update. A GET pages account registrations. Every request goes through the inherited
 * ExecuteAsync, and the license upload is serialized with the resolver nested in
 * BackOfficeService.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.Melsalix;
using Newtonsoft.Json;
using System.Net.Http.Json;

namespace DraneTia.EBanking.ServiceClient.Rest;

/// <summary>
/// Same begin/update/end licence cycle as BackOfficeService, under the melsalix routes.
/// </summary>
internal sealed class MelsalixSyncService : RestServiceBase, IMelsalixSyncService
{
    public MelsalixSyncService(HttpClient httpClient, ConnectionSettings connectionSettings)
        : base(httpClient, connectionSettings)
    {
    }

    public async Task<Guid> BeginUpdateLicenses(CancellationToken cancellationToken = new())
    {
        // Sends no body; the method and route alone start the update.
        using var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/melsalix/licenses");
        return await ExecuteAsync<Guid>(request, cancellationToken);
    }

    public async Task EndUpdateLicenses(Guid licensesUpdateId, CancellationToken cancellationToken = new())
    {
        // The query key comes from nameof, so it reads licensesUpdateId only while the parameter
        // keeps that name.
        using var request = new HttpRequestMessage(HttpMethod.Delete, $"api/v1/melsalix/licenses?{nameof(licensesUpdateId)}={licensesUpdateId}");
        await ExecuteAsync(request, cancellationToken);
    }

    public async Task UpdateLicenses(UpdateLicensesRequest updateLicensesRequest, CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Put, "api/v1/melsalix/licenses");
        // A new resolver instance is created on every call, so Json.NET builds its dictionary
        // contracts afresh for each upload and does not share them with the back-office upload.
        request.Content = GetBodyAsJson(
            updateLicensesRequest,
            new JsonSerializerSettings
            {
                ContractResolver = new BackOfficeService.CamelCaseExceptDictionaryKeysResolver()
            });
        await ExecuteAsync(request, cancellationToken);
    }

    public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey, int blockSize, CancellationToken cancellationToken = new())
    {
        // Uses the same paging query shape as the back-office listing; startAfterKey is inserted
        // as given and blockSize is written as a decimal integer.
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v1/melsalix/accounts?{nameof(startAfterKey)}={startAfterKey}&{nameof(blockSize)}={blockSize}");
        return await ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
    }
}
