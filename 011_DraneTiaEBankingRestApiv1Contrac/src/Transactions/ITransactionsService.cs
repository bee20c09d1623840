using DraneTia.EBanking.Core.Transactions;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Transactions;

/// <summary>
/// Transactions are paged by the identifier of the last transaction returned, so callers must keep
/// the same account, license and date range between pages. Both date bounds are optional and
/// default to null.
/// </summary>
public interface ITransactionsService
{
    /// <summary>
    /// Returns the paginated list of transactions of a bank account, ordered by values date descending
    /// </summary>
    /// <param name="accountNumber"></param>
    /// <param name="license"></param>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <param name="lastKey">The identifier of the last transaction returned in the previous page, if any</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<TransactionsPage> GetTransactions(string accountNumber, string license, DateTime? fromDate = null,
        DateTime? toDate = null, TransactionIdentifier? lastKey = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a single transaction of a bank account, given its transaction identifier
    /// </summary>
    /// <param name="accountNumber"></param>
    /// <param name="license"></param>
    /// <param name="transactionIdentifier"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<Transaction> GetTransaction(string accountNumber, string license,
        TransactionIdentifier transactionIdentifier, CancellationToken cancellationToken = default);
}
