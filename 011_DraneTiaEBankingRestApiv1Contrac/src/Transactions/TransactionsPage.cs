using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Transactions
{
    /// <summary>
    /// Represents a page of transaction items.
    /// </summary>
    public class TransactionsPage
    {
        /// <summary>
        /// The next transaction items found
        /// </summary>
        public IEnumerable<Transaction> Transactions { get; set; }
    }
}
