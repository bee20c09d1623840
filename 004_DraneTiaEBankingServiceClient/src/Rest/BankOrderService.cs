/*
 * Serves four interfaces from one class: account lookup, batch status and two batched submissions.
 * Each submission serializes its request to JSON first. It may then fetch the accounts for the
 * same license before posting, so the order is sent only after that preliminary call has completed
 * without throwing.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace DraneTia.EBanking.ServiceClient.Rest;

internal sealed class BankOrderService : RestServiceBase, IBankOrderService, IAccountsService, IPaymentsService, IDirectDebitsService
{
    public BankOrderService(HttpClient httpClient, ConnectionSettings connectionSettings)
        : base(httpClient, connectionSettings)
    {
    }

    public async Task<IEnumerable<BankAccountOptions>> GetAccounts(string license, CancellationToken cancellationToken = new())
    {
        // The license is URL-encoded, so reserved characters such as '&' or '+' in it cannot split
        // or alter the query string.
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v1/accounts?{nameof(license)}={HttpUtility.UrlEncode(license)}");
        return await ExecuteAsync<IEnumerable<BankAccountOptions>>(request, cancellationToken);
    }

    public async Task<BankOrderStatusData> GetBankOrderBatchStatus(string license, string batchIdentifier, CancellationToken cancellationToken = new())
    {
        // Uses the v2 payments route, while the other calls here use v1; only the license value is
        // encoded.
        using var request = new HttpRequestMessage(HttpMethod.Get, $"api/v2/payments?{nameof(license)}={HttpUtility.UrlEncode(license)}&{nameof(batchIdentifier)}={batchIdentifier}");
        return await ExecuteAsync<BankOrderStatusData>(request, cancellationToken);
    }

    public async Task SubmitBatchedDirectDebit(BatchedDirectDebitRequest batchedDirectDebitRequest, CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/directdebits");
        request.Content = GetBodyAsJson(batchedDirectDebitRequest);

        // Runs after the body is assigned because the size check reads its Content-Length header;
        // an exception from the account lookup propagates and the order is not posted.
        await EnsureEBankingConnectionEstablished(request.Content, batchedDirectDebitRequest.License);

        await ExecuteAsync(request, cancellationToken);
    }

    public async Task SubmitBatchedPaymentOrder(BatchedPaymentOrderRequest batchedPaymentOrderRequest, CancellationToken cancellationToken = new())
    {
        using var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/payments");
        request.Content = GetBodyAsJson(batchedPaymentOrderRequest);

        await EnsureEBankingConnectionEstablished(request.Content, batchedPaymentOrderRequest.License);

        await ExecuteAsync(request, cancellationToken);
    }

    /// <summary>
    /// When the bank order is large or its size is unknown, the accounts are requested first
    /// so that the e-banking connection is established before the order itself is sent.
    /// </summary>
    private async Task EnsureEBankingConnectionEstablished(HttpContent content, string license)
    {
        // Example: a 40000-byte body skips the lookup, a 40001-byte body triggers it, and an
        // unknown (null) length triggers it as well.
        const long maxContentLength = 40000;
        if (content.Headers.ContentLength == null || content.Headers.ContentLength > maxContentLength)
        {
            // The returned accounts are discarded; the call passes no token, so it runs with the
            // default one.
            await GetAccounts(license);
        }
    }
}
