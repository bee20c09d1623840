/*
 * Lists a licence's bank accounts and fetches transactions for one account through
 * RestServiceBase, either a page at a time or one transaction by identifier. GetBankAccountNumbers
 * builds on GetAccounts rather than sending a request of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using DraneTia.EBanking.Core.Transactions;
using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.Transactions;

using Newtonsoft.Json;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    internal sealed class TransactionsService : RestServiceBase, ITransactionsApiService
    {
        public TransactionsService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }

        #region IAccountsService

        public async Task<IEnumerable<BankAccountOptions>> GetAccounts(string license, CancellationToken cancellationToken = default)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/accounts?"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)))
            {
                return await this.ExecuteAsync<IEnumerable<BankAccountOptions>>(request, cancellationToken);
            }
        }

        #endregion


        #region ITransactionsService

        public async Task<IEnumerable<string>> GetBankAccountNumbers(string license, CancellationToken cancellationToken = default)
        {
            // Makes one request for all accounts, keeps only those whose CanRetrieveTransactions
            // is true, and returns their account numbers as a list.
            return (await GetAccounts(license, cancellationToken)).Where(a => a.CanRetrieveTransactions).Select(a => a.AccountNumber).ToList();
        }

        public async Task<TransactionsPage> GetTransactions(string accountNumber, string license, DateTime? fromDate = null, DateTime? toDate = null, TransactionIdentifier lastKey = null, CancellationToken cancellationToken = default)
        {
            // A null fromDate, toDate or lastKey is sent as an empty value, because ?. yields null
            // and null concatenates as an empty string. Dates use the "O" round-trip format and
            // lastKey its ToString text. accountNumber goes into the path as given.
            using(HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/accounts/" + accountNumber + "/transactions?" + nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)+ "&" + nameof(fromDate) + "=" + fromDate?.ToString("O") + "&" + nameof(toDate) + "=" + toDate?.ToString("O") + "&" + nameof(lastKey) + "=" + lastKey?.ToString()))
                return await this.ExecuteAsync<TransactionsPage>(request,cancellationToken);
        }

        public async Task<Transaction> GetTransaction(string accountNumber, string license, TransactionIdentifier transactionIdentifier, CancellationToken cancellationToken = default)
        {
            // transactionIdentifier must not be null, because its ToString is called while the URL
            // is built. The result is URL-encoded since it forms a path segment.
            using(HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/accounts/" + accountNumber + "/transactions/" + System.Web.HttpUtility.UrlEncode(transactionIdentifier.ToString()) + "?"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)))
                return await ExecuteAsync<Transaction>(request, cancellationToken);
        }

        #endregion
    }
}
