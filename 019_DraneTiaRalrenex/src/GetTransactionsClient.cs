using System;
using DraneTia.Ralrenex.DataEntities;
using DraneTia.Ralrenex.RalrenexWebService;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Client to call RalreNex.GetTransactions service
    /// Will asynchronously call the service and provide a wait method to wait for response
    /// </summary>
    public class GetTransactionsClient : DraneTia.Ralrenex.IGetTransactionsClient
    {
        private string _address;
        private string _apiKey;
        private ITransactionDetailsResponseParser _parser;

        /// <summary>
        /// Creates a new GetTransactionsClient
        /// </summary>
        /// <param name="address"></param>
        /// <param name="apiKey"></param>
        public GetTransactionsClient(string address, string apiKey) : this(address, apiKey, new TransactionDetailsResponseParser())
        {
        }

        /// <summary>
        /// Creates a new GetTransactionsClient
        /// </summary>
        /// <param name="address"></param>
        /// <param name="apiKey"></param>
        /// <param name="parser"></param>
        public GetTransactionsClient(string address, string apiKey, ITransactionDetailsResponseParser parser)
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
            _parser = parser;
        }

        /// <summary>
        /// Last response code of the service call
        /// </summary>
        public int LastResponseCode { get; private set; }

        /// <summary>
        /// Last transactions
        /// </summary>
        public Transactions LastTransactions { get; private set; }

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
        /// Build request and know to call service (non-blocking)
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        /// <exception cref="Exception">Exceptions that can occur, this not an exact method</exception>
        public void GetTransactionDetails(string kvkNumber, bool testDownload)
        {
            // DateTime.MinValue as the start date selects all transactions rather than a range.
            GetTransactionDetailsWithDateRange(kvkNumber, testDownload, DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Build request with given date range and know to call service (non-blocking)
        /// </summary>
        /// <param name="kvkNumber"></param>
        /// <param name="testDownload"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <exception cref="Exception">Exceptions that can occur, this not an exact method</exception>
        public void GetTransactionDetailsWithDateRange(string kvkNumber, bool testDownload, DateTime startDate, DateTime endDate)
        {
            try
            {
                // Ownership of the channel passes to the callback, which disposes it. If Begin
                // throws, the channel is never disposed.
                var channel = ChannelFactory.Create(_address);

                getTransactionDetailsRequest request = RequestCreator.CreateTransactionDetailsRequest(_apiKey, kvkNumber, testDownload, startDate, endDate);

                // Must come before Begin, because it resets _completed. Resetting it after the
                // call starts could hide a completion that has already happened.
                AsyncCallback callback = CreateGetTransactionDetailsCallBack(channel);

                ClientExecuter.Execute(channel, service => service.Service.BegingetTransactionDetails(request, callback, null));
            }
            catch (Exception exception)
            {
                LastException = exception;
                throw;
            }
        }

        /// <summary>
        /// Resets the shared result fields. Starting a second request before the first completes
        /// mixes their results.
        /// </summary>
        private AsyncCallback CreateGetTransactionDetailsCallBack(ClientChannel<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType> channel)
        {
            _completed = false;
            LastException = null;
            LastResponseCode = 0;
            LastTransactions = null;

            AsyncCallback callBack = result =>
            {
                try
                {
                    ClientExecuter.Execute(channel, service =>
                    {
                        var response = service.Service.EndgetTransactionDetails(result);
                        // A parse failure is caught below and stored as LastException.
                        // LastResponseCode then stays 0.
                        LastTransactions = _parser.Parse(response.@return.xbrlString);

                        // When responseCodeSpecified is false, 0 is used instead of the value in
                        // the reply.
                        if (response.@return.responseCodeSpecified)
                        {
                            LastResponseCode = response.@return.responseCode;
                        }
                        else
                        {
                            LastResponseCode = 0;
                        }
                    });
                }
                catch (Exception exception)
                {
                    // Kept for WaitForFinished, because throwing on the callback thread would
                    // reach no caller.
                    LastException = exception;
                }
                finally
                {
                    if (channel != null)
                    {
                        channel.Dispose();
                        channel = null;
                    }

                    // Must stay last, so the results are in place before waiters see completion.
                    _completed = true;
                }
            };

            return callBack;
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

            // A stored exception is rethrown on every call until the next request resets it.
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
