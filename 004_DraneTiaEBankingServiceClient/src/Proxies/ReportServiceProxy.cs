/*
 * Implements the report interface over the 2019/05 report contract, converting types with
 * DataContractMarshaller.
 */
using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.Reports;
using DraneTia.EBanking.WebServices.Contracts;
using ContractsReports = DraneTia.EBanking.WebServices.Contracts_2019_05.Reports;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class ReportServiceProxy : ServiceProxyBase<ContractsReports.IReportService>, IReportService
    {
        #region Implementation of IReportService

        public IEnumerable<ActiveBankAccountsReportElement> GetActiveBankAccounts(string license, DateTime referenceDate, BankAccountNumber startAfterKey)
        {
            // License and reference date pass unchanged, the start key goes as a string, and the
            // contract elements are converted into core ActiveBankAccountsReportElement values.
            return DataContractMarshaller.ContractToImplementationList<ActiveBankAccountsReportElement>(WebService.GetActiveBankAccounts(license, referenceDate, (string)startAfterKey));
        }

        #endregion
    }
}
