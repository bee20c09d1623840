/*
 * Wraps the back-office routes. The two Begin calls POST without a body and return a Guid, the End
 * calls send a Guid back as a DELETE query parameter, and the PUT calls upload license or
 * shared-installation payloads. The GET calls read account details, paged account registrations
 * and the latest statement summary. Each method builds one HttpRequestMessage and hands it to the
 * inherited ExecuteAsync. Only the license payload is serialized with the nested resolver, which
 * camel-cases property names but keeps dictionary keys as written.
 */
using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.ServiceClient.Rest;

internal sealed class BackOfficeService : RestServiceBase, IBackOfficeService
{
    public BackOfficeService(HttpClient httpClient, ConnectionSettings connectionSettings)
        : base(httpClient, connectionSettings)
    {
    }

    public async Task<Guid> BeginUpdateLicenses(CancellationToken cancellationToken = new())
    {
        // Sends no content; the method and route alone start the update.
        using var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/backoffice/licenses");
        return await ExecuteAsync<Guid>(request, cancellationToken);
    }

    public async Task<Guid> BeginUpdateSharedInstallations(CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/backoffice/sharedinstallation");
        return await ExecuteAsync<Guid>(request, cancellationToken);
    }

    public async Task EndUpdateLicenses(Guid licensesUpdateId, CancellationToken cancellationToken = new())
    {
        // nameof ties the query key to the parameter name, so renaming licensesUpdateId changes
        // the key sent; the Guid is written in its hyphenated 36-character form.
        using var request = new HttpRequestMessage(HttpMethod.Delete, $"api/v1/backoffice/licenses?{nameof(licensesUpdateId)}={licensesUpdateId}");
        await ExecuteAsync(request, cancellationToken);
    }

    public async Task EndUpdateSharedInstallations(Guid updateId, CancellationToken cancellationToken = new())
    {
        // Same pattern as EndUpdateLicenses, but here the query key is updateId because it comes
        // from this parameter's name.
        using var request = new HttpRequestMessage(
            HttpMethod.Delete,
            $"api/v1/backoffice/sharedinstallations?{nameof(updateId)}={updateId}");
        await ExecuteAsync(request, cancellationToken);
    }

    public async Task<IEnumerable<BankAccountDetailsDto>> GetBankAccountDetails(string bankAccountNumber, CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v1/backoffice/accounts/{bankAccountNumber}");
        return await ExecuteAsync<IEnumerable<BankAccountDetailsDto>>(request, cancellationToken);
    }

    public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey, int blockSize, CancellationToken cancellationToken = new())
    {
        // Both paging values use their C# parameter names as query keys, for example
        // startAfterKey=K&blockSize=100; a rename here changes the request the server receives.
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v1/backoffice/accounts?{nameof(startAfterKey)}={startAfterKey}&{nameof(blockSize)}={blockSize}");
        return await ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
    }

    public async Task<BankStatementSummary> GetMostRecentBankStatementSummary(
        string bankAccountNumber,
        CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(
            HttpMethod.Get,
            $"api/v1/backoffice/accounts/{bankAccountNumber}/transaction");
        return await ExecuteAsync<BankStatementSummary>(request, cancellationToken);
    }

    public async Task UpdateLicenses(UpdateLicensesRequest updateLicensesRequest, CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Put, "api/v1/backoffice/licenses");
        // Unlike UpdateSharedInstallations, this body passes explicit settings so that dictionary
        // keys inside the request keep their original casing.
        request.Content = GetBodyAsJson(
            updateLicensesRequest,
            new JsonSerializerSettings
            {
                ContractResolver = new CamelCaseExceptDictionaryKeysResolver()
            });
        await ExecuteAsync(request, cancellationToken);
    }

    public async Task UpdateSharedInstallations(
        UpdateSharedInstallationRequest updateSharedInstallationRequest,
        CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Put, "api/v1/backoffice/sharedinstallations");
        request.Content = GetBodyAsJson(updateSharedInstallationRequest);
        await ExecuteAsync(request, cancellationToken);
    }

    /// <summary>
    /// Also used by MelsalixSyncService, so changing it alters both licence payloads.
    /// </summary>
    internal class CamelCaseExceptDictionaryKeysResolver : CamelCasePropertyNamesContractResolver
    {
        /// <summary>
        /// Json.NET calls this when it first needs a contract for a dictionary type on this
        /// resolver instance; the base call builds the camel-casing contract, and the override then
        /// replaces only the key resolver.
        /// </summary>
        protected override JsonDictionaryContract CreateDictionaryContract(Type objectType)
        {
            var contract = base.CreateDictionaryContract(objectType);

            // We want to preserve the keys, i.e. not apply the 'CamelCaseNamingStrategy'.
            contract.DictionaryKeyResolver = propertyName => propertyName;

            // Example: a dictionary key "LicenseCode" is written unchanged as "LicenseCode", while
            // a property named LicenseCode on the same object is written as "licenseCode".
            return contract;
        }
    }
}
