/*
 * Reads the active-bank-accounts report for a license as of a reference date, continuing after an
 * account-number key.
 */
using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.Reports;

namespace DraneTia.EBanking.ServiceClient
{
    public interface IReportService : IDisposable
    {
        IEnumerable<ActiveBankAccountsReportElement> GetActiveBankAccounts(string license, DateTime referenceDate, BankAccountNumber startAfterKey);
    }
}
