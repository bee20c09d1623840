/*
 * Lightweight reference to one statement by account number, statement number and date; it has no
 * serialization attributes.
 */
using System;


namespace DraneTia.EBanking.Core.BankStatements
{
    public sealed class BankStatementSummary
    {
        public BankAccountNumber BankAccountNumber
        {
            get;
            set;
        }


        public int StatementNumber
        {
            get;
            set;
        }


        public DateTime Date
        {
            get;
            set;
        }
    }
}
