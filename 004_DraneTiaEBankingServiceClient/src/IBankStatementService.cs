/*
 * Client-side statement contract in core types: list statement identifiers for an account, license
 * and date range, fetch one statement by identifier, check an account, and list a license's
 * account numbers.
 */
using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.BankStatements;

namespace DraneTia.EBanking.ServiceClient
{
    public interface IBankStatementService : IDisposable
    {
        IList<BankStatementIdentifier> GetStatementIds(BankAccountNumber accountNumber, string license, DateTime fromDate, DateTime toDate);

        BankStatement GetBankStatement(string license, BankStatementIdentifier identifier);

        bool IsAccountValid(BankAccountNumber accountNumber, string license);

        IList<BankAccountNumber> GetBankAccountNumbers(string license);
    }
}
