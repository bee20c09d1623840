/*
 * Reads bank statements for a license. GetStatementIds lists the identifiers for an account over a
 * date range, and GetBankStatement fetches one statement by identifier, with a nullable result
 * type. Both build GET requests that go through the inherited ExecuteAsync.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;
using System.Web;

namespace DraneTia.EBanking.ServiceClient.Rest;

internal sealed class BankStatementService : RestServiceBase, IBankStatementService
{
    public BankStatementService(HttpClient httpClient, ConnectionSettings connectionSettings)
        : base(httpClient, connectionSettings)
    {
    }

    public async Task<BankStatement?> GetBankStatement(
        string license,
        BankStatementIdentifier identifier,
        CancellationToken cancellationToken = new())
    {
        // The identifier's string form becomes the path segment, so a change to how
        // BankStatementIdentifier formats itself changes the route.
        using var request = new HttpRequestMessage(
            HttpMethod.Get,
            $"api/v1/bankstatements/{identifier}?{nameof(license)}={HttpUtility.UrlEncode(license)}");
        return await ExecuteAsync<BankStatement?>(request, cancellationToken);
    }

    public async Task<IEnumerable<BankStatementIdentifier>> GetStatementIds(
        string accountNumber,
        string license,
        DateTime fromDate,
        DateTime toDate,
        CancellationToken cancellationToken = new())
    {
        // Dates use the round-trip "O" format, whose suffix depends on DateTime.Kind: nothing for
        // Unspecified, Z for Utc and a numeric offset for Local.
        using var request = new HttpRequestMessage(
            HttpMethod.Get,
            $"api/v1/bankstatements?{nameof(accountNumber)}={accountNumber}" +
            $"&{nameof(license)}={HttpUtility.UrlEncode(license)}" +
            $"&{nameof(fromDate)}={fromDate:O}" +
            $"&{nameof(toDate)}={toDate:O}");
        return await ExecuteAsync<IEnumerable<BankStatementIdentifier>>(request, cancellationToken);
    }
}
