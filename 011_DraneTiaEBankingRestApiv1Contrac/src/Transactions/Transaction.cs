/*
 * One account transaction: identifier, amount and currency, date, account, description,
 * references, type, batch id, return code and running balance.
 */
using System;
using DraneTia.EBanking.Core.Transactions;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Transactions
{
    public sealed class Transaction
    {
        /// <summary>
        /// Uses the identifier type from the core transactions namespace.
        /// </summary>
        public TransactionIdentifier TransactionIdentifier { get; set; }
        public string Currency { get; set; }
        public decimal Amount { get; set; }
        public DateTime TransactionDate { get; set; }
        public string BankAccountNumber { get; set; }
        public string BankAccountName { get; set; }
        public string Description { get; set; }
        public string TransactionReference { get; set; }
        public string TransactionType { get; set; }
        public string BatchId { get; set; }
        public string ReturnCode { get; set; }
        /// <summary>
        /// Balance of the account after this transaction has been applied.
        /// </summary>
        public decimal BalanceAfterTransaction { get; set; }
    }
}
