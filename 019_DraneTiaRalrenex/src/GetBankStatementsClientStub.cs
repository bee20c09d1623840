using System;
using DraneTia.Ralrenex.DataEntities;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Testing stub for GetBankStatementsClient
    /// </summary>
    public class GetBankStatementsClientStub : DraneTia.Ralrenex.IGetBankStatementsClient
    {
        /// <summary>
        /// Validates the constructor arguments the same way as the real client, so tests catch null
        /// arguments the same way.
        /// </summary>
        public GetBankStatementsClientStub(string address, string apiKey)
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
        /// Client interface GetBankStatements
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        public void GetBankStatements(string kvkNumber, bool testDownload)
        {
            GetBankStatementsWithDateRange(kvkNumber, testDownload, DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Client interface GetBankStatementsWithDateRange
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public void GetBankStatementsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate)
        {
            // Only records the arguments for tests to check. No result is produced until
            // CreateDocuments is called.
            KvkNumber = kvkNumber;
            TestDownload = testDownload;
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// Fills in two fixed PDF documents. Until this is called, BankStatements stays null.
        /// </summary>
        public void CreateDocuments()
        {
            BankStatements = new BankStatements();
            BankStatements.Documents.Add(new Document() { FileName = "test.pdf", Content = "data", Extension = "pdf" });
            BankStatements.Documents.Add(new Document() { FileName = "test2.pdf", Content = "data2", Extension = "pdf" });
        }

        public BankStatements BankStatements { get; private set; }

        public Exception LastException { get; private set; }

        public string LastExceptionMessage
        {
            get
            {
                return LastException == null ? null : LastException.Message;
            }
        }

        public string KvkNumber { get; private set; }

        public bool TestDownload { get; private set; }

        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }

        /// <summary>
        /// Makes every following WaitForFinished throw, standing in for a failed download.
        /// </summary>
        public void CreateLastException(string message)
        {
            LastException = new Exception(message);
        }

        /// <summary>
        /// blocks for x amount of milliseconds or until response is given (TRUE will be returned)
        /// </summary>
        /// <param name="timeout"></param>
        public bool WaitForFinished(int timeout)
        {
            // Never waits and never returns false. The stub is always complete unless an exception
            // was set.
            if (LastException != null)
            {
                throw LastException;
            }

            return true;
        }


    }
}
