using System;
using DraneTia.Ralrenex.DataEntities;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Testing stub for GetDocumentClient
    /// </summary>
    public class GetDocumentClientStub : DraneTia.Ralrenex.IGetDocumentClient
    {
        /// <summary>
        /// Validates arguments the same way as GetDocumentClient.
        /// </summary>
        public GetDocumentClientStub(string address, string apiKey)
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
        /// Client interface GetDocument
        /// </summary>
        /// <param name="documentId"></param>
        public void GetDocument(string documentId)
        {
            // Only records the id. Unlike the real client, null and empty ids are accepted.
            DocumentId = documentId;
        }

        /// <summary>
        /// blocks for x amount of milliseconds or until response is given (TRUE will be returned)
        /// </summary>
        /// <param name="timeout"></param>
        public bool WaitForFinished(int timeout)
        {
            // Always reports completion at once unless CreateLastException was called.
            if (LastException != null)
            {
                throw LastException;
            }

            return true;
        }

        /// <summary>
        /// Simulates a failed download, and every following WaitForFinished throws it.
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

        public string DocumentId { get; private set; }

        /// <summary>
        /// Last document
        /// </summary>
        public Document LastDocument { get; set; }

        /// <summary>
        /// Last response code of the service call
        /// </summary>
        public int LastResponseCode { get; set; }
    }
}
