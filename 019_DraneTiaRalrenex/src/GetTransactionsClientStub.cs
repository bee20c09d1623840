using System;
using DraneTia.Ralrenex.DataEntities;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Testing stub for GetTransactionsClient
    /// </summary>
    public class GetTransactionsClientStub : DraneTia.Ralrenex.IGetTransactionsClient
    {
        /// <summary>
        /// Validates arguments the same way as GetTransactionsClient.
        /// </summary>
        public GetTransactionsClientStub(string address, string apiKey)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (apiKey == null)
            {
                throw new ArgumentNullException("apiKey");
            }

            Address = address;
            ApiKey = apiKey;
        }

        /// <summary>
        /// Address value given on construct
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// ApiKey value given on construct
        /// </summary>
        public string ApiKey { get; private set; }

        /// <summary>
        /// Client interface GetTransactionDetails
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        public void GetTransactionDetails(string kvkNumber, bool testDownload)
        {
            GetTransactionDetailsWithDateRange(kvkNumber, testDownload, DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Client interface GetTransactionDetailsWithDateRange
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public void GetTransactionDetailsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate)
        {
            // Only records the request arguments for tests to check. No result is produced.
            KvkNumber = kvkNumber;
            TestDownload = testDownload;
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// blocks for x amount of milliseconds or until response is given (TRUE will be returned)
        /// </summary>
        /// <param name="timeout"></param>
        public bool WaitForFinished(int timeout)
        {
            // Returns true at once unless CreateLastException was called.
            if (LastException != null)
            {
                throw LastException;
            }

            return true;
        }

        /// <summary>
        /// Uses the real parser, so tests run actual XML through the same parsing as production.
        /// </summary>
        public void CreateLastTransactions(string xml)
        {
            var parser = new TransactionDetailsResponseParser(); 
            LastTransactions = parser.Parse(xml);
        }

        /// <summary>
        /// Simulates a failed call, and every following WaitForFinished throws it.
        /// </summary>
        public void CreateLastException(string message)
        {
            LastException = new Exception(message);
        }

        public Exception LastException { get; private set; }

        public string LastExceptionMessage
        {
            get
            {
                return LastException == null ? null : LastException.Message;
            }
        }

        /// <summary>
        /// Settable so tests can simulate any response code.
        /// </summary>
        public int LastResponseCode { get; set; }

        public Transactions LastTransactions { get; set; }

        public string KvkNumber { get; private set; }

        public bool TestDownload { get; private set; }

        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }
    }
}
