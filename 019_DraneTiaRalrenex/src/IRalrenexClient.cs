/*
 * Combines the transaction, document and XML-deserializing operations in one contract; unlike the
 * separate transaction and document interfaces, it has no LastExceptionMessage member.
 */
using System;
using DraneTia.Ralrenex.DataEntities;

namespace DraneTia.Ralrenex
{
	public interface IRalrenexClient
	{
		void GetTransactionDetails(string kvkNumber, bool testDownload);
		void GetTransactionDetailsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate);
		object GetTransactionFromXml(string xml);
		void GetDocument(string documentId);
		Exception LastException { get; }
		int LastResponseCode { get; }
		Transactions LastTransactions { get; }
		Document LastDocument { get; }
		bool WaitForFinished(int timeout);
	}
}
