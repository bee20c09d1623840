/*
 * Summary of one bank statement: the account number, the statement number and the statement date.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice
{
    public sealed class BankStatementSummary 
    {
        public string BankAccountNumber { get; set; }
        public int StatementNumber { get; set; }
        public DateTime Date { get; set; }
    }
}
