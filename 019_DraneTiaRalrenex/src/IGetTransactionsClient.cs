/*
 * Requests transaction details for a kvkNumber, optionally within a date range, without a return
 * value; results are read from LastTransactions, LastResponseCode and the exception members.
 */
using DraneTia.Ralrenex.DataEntities;
using System;

namespace DraneTia.Ralrenex;

public interface IGetTransactionsClient
{
    void GetTransactionDetails(string kvkNumber, bool testDownload);
    void GetTransactionDetailsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate);
    Exception LastException { get; }
    string LastExceptionMessage { get; }
    int LastResponseCode { get; }
    Transactions LastTransactions { get; }
    bool WaitForFinished(int timeout);
}
