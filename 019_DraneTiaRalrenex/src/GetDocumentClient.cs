using System;
using DraneTia.Ralrenex.RalrenexWebService;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Client to call RalreNex.GetDocument service
    /// Will asynchronously call the service and provide a wait method to wait for response
    /// </summary>
    public class GetDocumentClient : DraneTia.Ralrenex.IGetDocumentClient
    {
        private string _address;
        private string _apiKey;

        /// <summary>
        /// Creates a new GetDocumentClient
        /// </summary>
        /// <param name="address"></param>
        /// <param name="apiKey"></param>
        public GetDocumentClient(string address, string apiKey)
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
        /// Last document
        /// </summary>
        public DataEntities.Document LastDocument { get; private set; }

        /// <summary>
        /// Last response code of the service call
        /// </summary>
        public int LastResponseCode { get; private set; }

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
        private volatile bool _completed = true;

        /// <summary>
        /// Build request and know to call service (non-blocking)
        /// </summary>
        /// <param name="documentId"></param>
        /// <exception cref="Exception">Exceptions that can occur, this not an exact method</exception>
        public void GetDocument(string documentId)
        {
            // Both null and empty ids are rejected before a channel is opened.
            if (String.IsNullOrEmpty(documentId))
            {
                throw new ArgumentException("documentId is required");
            }

            try
            {
                var channel = ChannelFactory.Create(_address);

                // Creating the callback resets _completed, so it must happen before Begin is
                // called. The request itself holds only values and can be built in any order.
                AsyncCallback callback = GetDocumentCallBack(channel);

                getDocumentObjRequest request = new DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest(_apiKey, documentId);

                // The channel is disposed only in the callback. If Begin throws, the channel is
                // left open and _completed stays false.
                ClientExecuter.Execute(channel, service => service.Service.BegingetDocumentObj(request, callback, null));
            }
            catch (Exception exception)
            {
                LastException = exception;
                throw;
            }
        }

        /// <summary>
        /// Resets the shared results, so one instance handles one request at a time.
        /// </summary>
        private AsyncCallback GetDocumentCallBack(ClientChannel<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType> channel)
        {
            _completed = false;
            LastException = null;
            LastDocument = null;
            LastResponseCode = 0;

            AsyncCallback callBack = result =>
            {
                try
                {
                    ClientExecuter.Execute(channel, service =>
                    {
                        var response = service.Service.EndgetDocumentObj(result);

                        // Fields are filled in only after a successful End. If End throws,
                        // LastDocument stays null.
                        LastDocument = new DataEntities.Document();
                        LastDocument.FileName = response.@return.docName;
                        LastDocument.Extension = response.@return.docExt;
                        LastDocument.Content = response.@return.docString;

                        // When responseCodeSpecified is false, responseCode holds no value from
                        // the reply, so 0 is used instead.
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
                    // Stored so that WaitForFinished can rethrow it on the waiting thread.
                    LastException = exception;
                }
                finally
                {
                    if (channel != null)
                    {
                        channel.Dispose();
                        channel = null;
                    }

                    // Set last, so results are in place before any waiter sees completion.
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

            // A stored exception keeps being thrown until the next GetDocument resets it.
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
