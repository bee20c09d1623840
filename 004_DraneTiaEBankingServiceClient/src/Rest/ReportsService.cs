/*
 * Reads the active bank accounts report for one licence and a reference date through
 * RestServiceBase, one block at a time, using a start key passed by the caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using DraneTia.EBanking.RestApi.v1.Contracts.Reports;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    internal sealed class ReportsService : RestServiceBase, IReportService
    {
        public ReportsService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }

        public async Task<IEnumerable<ActiveBankAccountsReportElement>> GetActiveBankAccounts(string license, DateTime referenceDate, string startAfterKey, CancellationToken cancellationToken = default)
        {
            // The "O" format writes the date in round-trip ISO 8601 form with fractional seconds,
            // plus the offset for UTC or local values. startAfterKey goes in as given, and a null
            // key becomes an empty value.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/reports?" + nameof(license) + "=" + System.Web.HttpUtility.UrlEncode(license) + "&" + nameof(referenceDate) + "=" + referenceDate.ToString("O") + "&" + nameof(startAfterKey) + "=" + startAfterKey))
            {
                return await ExecuteAsync<IEnumerable<ActiveBankAccountsReportElement>>(request, cancellationToken);
            }
        }
    }
}
