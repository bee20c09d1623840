using System;
using System.Globalization;
using DraneTia.Ralrenex.DataEntities;
using DraneTia.Ralrenex.RalrenexWebService;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Client to call RalreNex.GetBankStatements service
    /// Will asynchronously call the service and provide a wait method to wait for response
    /// </summary>
    public class GetBankStatementsClient : DraneTia.Ralrenex.IGetBankStatementsClient
    {
        private string _address;
        private string _apiKey;

        /// <summary>
        /// Last downloaded DataEntities.BankStatements
        /// </summary>
        public BankStatements BankStatements { get; private set; }

        /// <summary>
        /// Method can throw this last exception
        /// </summary>
        public Exception LastException { get; private set; }

        /// <summary>
        /// Last exception message
        /// </summary>
        public string LastExceptionMessage
        {
            get
            {
                return LastException == null ? null : LastException.Message;
            }
        }

        /// <summary>
        /// Starts true, so WaitForFinished returns at once before any request is made.
        /// </summary>
        private bool _completed = true;

        /// <summary>
        /// Creates a new GetBankStatementsClient
        /// </summary>
        /// <param name="address"></param>
        /// <param name="apiKey"></param>
        public GetBankStatementsClient(string address, string apiKey)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (apiKey == null)
            {
                throw new ArgumentNullException("apiKey");
            }

            _address = address;
            _apiKey = apiKey;
        }

        /// <summary>
        /// Build request and know to call service (non-blocking)
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        /// <exception cref="Exception">Exceptions that can occur, this not an exact method</exception>
        public void GetBankStatements(string kvkNumber, bool testDownload)
        {
            // DateTime.MinValue as the start date tells RequestCreator to ask for all statements
            // rather than a range.
            GetBankStatementsWithDateRange(kvkNumber, testDownload, DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Build request with given date range and know to call service (non-blocking)
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <exception cref="Exception">Exceptions that can occur, this not an exact method</exception>
        public void GetBankStatementsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate)
        {
            try
            {
                // The channel belongs to the callback, which disposes it when the call ends. If
                // Begin throws, it is never disposed.
                var channel = ChannelFactory.Create(_address);

                getBankStatementRequest1 request = RequestCreator.CreateGetBankStatementRequest(_apiKey, kvkNumber, testDownload, startDate, endDate);

                // The callback is created before Begin is called, because creating it resets
                // _completed to false. Resetting it later could overwrite a completion that has
                // already happened.
                var callback = CreateGetBankStatementsCallBack(channel);

                // If Begin throws after the callback reset _completed, the callback never runs and
                // WaitForFinished keeps returning false.
                ClientExecuter.Execute(channel, service => service.Service.BegingetBankStatement(request, callback, null));
            }
            catch (Exception exception)
            {
                LastException = exception;
                throw;
            }
        }

        /// <summary>
        /// Resets the shared state for a new call, so only one request per instance can be in
        /// progress at a time.
        /// </summary>
        private AsyncCallback CreateGetBankStatementsCallBack(ClientChannel<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType> channel)
        {
            _completed = false;
            LastException = null;
            BankStatements = new BankStatements();

            AsyncCallback callBack = result =>
            {
                try
                {
                    // Runs on a thread the asynchronous call picks. Every result is passed back
                    // only through the fields here.
                    ClientExecuter.Execute(channel, service =>
                    {
                        var response = service.Service.EndgetBankStatement(result);

                        // Each document is fetched in turn, blocking this callback thread until it
                        // arrives. A null response list throws and ends up in LastException.
                        foreach (BankStatementsResponseCodeVO type in response.@return.bankStatementsResponseCodeVO)
                        {
                            BankStatements.Documents.Add(RetrieveDocument((type.documentId.ToString(CultureInfo.InvariantCulture))));
                        }
                    });
                }
                catch (Exception exception)
                {
                    // Exceptions are stored rather than thrown, because throwing on a callback
                    // thread would reach no caller. WaitForFinished rethrows them.
                    LastException = exception;
                }
                finally
                {
                    if (channel != null)
                    {
                        channel.Dispose();
                        channel = null;
                    }

                    // This is set last, after the results and the exception are in place, so a
                    // waiter never sees completion with results still missing.
                    _completed = true;
                }
            };

            return callBack;
        }

        /// <summary>
        /// Blocks by polling every 100 ms, and only returns when the download finishes or throws.
        /// </summary>
        private Document RetrieveDocument(string id)
        {
            GetDocumentClient client = new GetDocumentClient(_address, _apiKey);
            client.GetDocument(id);

            Boolean result = false;
            do
            {
                result = client.WaitForFinished(100);
            } while (result == false);

            // A failed download throws out of WaitForFinished and ends the whole statement
            // download.
            return client.LastDocument;
        }

        /// <summary>
        /// Wait (blocking) for response of asynchonous service call,
        /// will return TRUE when response is received
        /// or after the specified timeout with FALSE
        /// </summary>
        /// <param name="timeout"></param>
        /// <exception cref="Exception">Exceptions that can occur, this not an exact method</exception>
        public bool WaitForFinished(int timeout)
        {
            ClientExecuter.WaitForCompletion(() => _completed, timeout);

            // A stored exception is thrown again on every call until a new request resets it.
            if (_completed)
            {
                if (LastException != null)
                {
                    throw LastException;
                }

                return true;
            }

            return false;
        }
    }
}
