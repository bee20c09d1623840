/*
 * One transaction on a bank statement: amount, date, counterparty account and name, description,
 * references, type, batch identifier and return code. It is a [Serializable] holder with no logic.
 */
using System;


namespace DraneTia.EBanking.Core.BankStatements
{
    [Serializable]
    public sealed class BankStatementLine
    {
        /// <summary>
        /// Sets nothing, so BankAccountNumber and every string start as null, unlike BankStatement,
        /// whose constructor fills in its members.
        /// </summary>
        public BankStatementLine()
        {
        }


        public decimal Amount
        {
            get;
            set;
        }


        public DateTime TransactionDate
        {
            get;
            set;
        }


        public BankAccountNumber BankAccountNumber
        {
            get;
            set;
        }


        public string BankAccountName
        {
            get;
            set;
        }


        public string Description
        {
            get;
            set;
        }


        public string TransactionReference
        {
            get;
            set;
        }


        public string TransactionType
        {
            get;
            set;
        }


        /// <summary>
        /// A string, so it can be compared directly against the string BatchId of DirectDebitBatch
        /// or PaymentOrderBatch.
        /// </summary>
        public string BatchId
        {
            get;
            set;
        }


        public string ReturnCode
        {
            get;
            set;
        }
    }
}
