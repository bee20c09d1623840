/*
 * Calls the SBR portal's upload, status and announcement SOAP services and mirrors the outcome
 * onto this client's own properties. Each raw service method builds a fresh channel factory from
 * the stored connection settings through the injected factory-factory. It then opens one channel
 * and sends a request, which the injected builder creates for uploads and announcements and which
 * is built in place for status. Finally it disposes both the channel and the factory.
 * UploadDocument and GetDocumentStatus wrap these calls, turn exceptions into fault fields on a
 * result object, then copy that result onto the public properties. Those properties therefore
 * describe only the most recent wrapped call.
 */
using System;
using System.ServiceModel;
using System.Globalization;
using DraneTia.Shared.Service;

namespace DraneTia.SbrPortal
{
    public sealed class SbrPortalClient : ISbrPortalClient
    {
        #region Private Constants
        /// <summary>
        /// Ten-character limit for the unique reference number left after the company number is
        /// stripped; RequestResult uses the same limit.
        /// </summary>
        private const int _uniqueSbrReferenceNumberLength = 10;
        #endregion

        #region Private Properties / Members
        /// <summary>
        /// Stored once and passed to every channel factory, so all three services share one base
        /// address, timeout set and proxy configuration.
        /// </summary>
        private ConnectionSettings _connectionSettings;
        /// <summary>
        /// Builds upload and announcement requests only; GetLatestStatus constructs its request
        /// directly.
        /// </summary>
        private IRequestBuilder _requestBuilder;
        private IChannelFactoryFactory _channelFactoryFactory;

        #endregion

        #region Public properties
        /// <summary>
        /// These properties are overwritten by SetResultProperties after each UploadDocument or
        /// GetDocumentStatus call; the raw service methods never touch them.
        /// </summary>
        public string PortalState { get; private set; }
        public string PortalStateDescription { get; private set; }
        public bool HasFault { get; private set; }
        public string FaultMessage { get; private set; }
        public string FaultCode { get; private set; }

        public bool HasMessages { get; private set; }
        public string PiTag { get; private set; }
        public string SbrReferenceTag { get; private set; }
        public string UniqueSbrReferenceNumber { get; private set; }
        /// <summary>
        /// Written by UploadDocument as an invariant-culture string, and only when the result
        /// carries a received time; GetDocumentStatus resets it to null.
        /// </summary>
        public string DocumentUploadConfirmedAt { get; private set; }
        public string DeliveryTag { get; private set; }
        public string MessageType { get; private set; }
        public string MessageContent { get; private set; }
        public DateTime TimestampReceived { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SbrPortalClient()
            : this(
                SbrPortalSettingsProvider.GetDefaultConnectionSettings(),
                new RequestBuilder(),
                new CustomConfigurationChannelFactoryFactory())
        {
        }

        /// <summary>
        /// Convenience constructor overload specifying connection settings, other components using defaults.
        /// </summary>
        /// <param name="connectionSettings">The settings used to configure client endpoints.</param>
        public SbrPortalClient(ConnectionSettings connectionSettings)
            : this(connectionSettings, new RequestBuilder(), new CustomConfigurationChannelFactoryFactory())
        {
        }

        /// <summary>
        /// Convenience constructor overload specifying request builder and channel factory objects.
        /// </summary>
        /// <param name="requestBuilder">Provides the ability to inject an object responsible for creating web service request types.</param>
        /// <param name="channelFactoryFactory">Provides the ability to inject an object responsible for creating web service channel factories.</param>
        public SbrPortalClient(
                    IRequestBuilder requestBuilder,
                    IChannelFactoryFactory channelFactoryFactory)
        : this(
            SbrPortalSettingsProvider.GetDefaultConnectionSettings(),
            requestBuilder,
            channelFactoryFactory)
        {
        }

        /// <summary>
        /// Constructor overload to support connection settings to be passed in as part of construction ;
        /// this is normal practice for cloud services which deploying configuration through services
        /// rather than static files and other traditional mechanisms.
        /// </summary>
        /// <param name="connectionSettings">The settings used to configure client endpoints.</param>
        /// <param name="requestBuilder">Provides the ability to inject an object responsible for creating web service request types.</param>
        /// <param name="channelFactoryFactory">Provides the ability to inject an object responsible for creating web service channel factories.</param>
        public SbrPortalClient(ConnectionSettings connectionSettings,
                                IRequestBuilder requestBuilder,
                                IChannelFactoryFactory channelFactoryFactory)
        {
            // Only the settings are validated here; the builder and factory-factory are stored as
            // given.
            if (connectionSettings == null)
            {
                throw new ArgumentNullException("connectionSettings");
            }

            _connectionSettings = connectionSettings;
            _requestBuilder = requestBuilder;
            _channelFactoryFactory = channelFactoryFactory;
        }
        #endregion

        #region ISbrPortalClient implementation
        public SbrUploadService.uploadDocumentServiceResponse UploadDocumentService(
            string apiKey, 
            DateTime acknowledgementExpiryDate, 
            string referenceTag, 
            string xbrlContent,
            string documentDescription)
        {
            // The using block disposes the factory after the call, so each call gets its binding
            // and address rebuilt from the stored settings.
            using (var factory = GetUploadChannelFactory())
            {
                var channel = factory.CreateChannelWithCurrentEndpoint();
                try
                {
                    // The request is built after the channel exists, so a builder exception, such
                    // as an ArgumentException or an SbrPortalException for malformed XBRL, still
                    // passes through the finally block that disposes the channel.
                    var request = _requestBuilder.CreateUploadDocumentRequest(
                        apiKey, 
                        acknowledgementExpiryDate, 
                        referenceTag, 
                        xbrlContent,
                        documentDescription);

                    // Faults propagate to the caller here; only the wrapping methods convert them
                    // into result fields.
                    return channel.uploadDocumentService(request);
                }
                finally
                {
                    // Ensure that communications object is always explicitly destroyed;
                    // in particular, ensure that it is never internally cached for reuse.
                    (channel as IDisposable)?.Dispose();
                }
            }
        }

        /// <summary>
        /// Uploads with an empty reference tag and converts every exception raised during the call
        /// into fault fields on the returned result instead of throwing.
        /// </summary>
        public UploadDocumentResult UploadDocument(
            string apiKey,
            string companyNumber,
            DateTime acknowledgementExpiryDate,
            string xbrlContent,
            string documentDescription)
        {
            // Stays null when the call throws, so the fault result is built without a response.
            SbrUploadService.uploadDocumentServiceResponse response = null;
            UploadDocumentResult result = null;

            try
            {
                // An empty string passes the builder's reference-tag check, which rejects only
                // null.
                response = UploadDocumentService(
                    apiKey,
                    acknowledgementExpiryDate,
                    string.Empty,
                    xbrlContent,
                    documentDescription);

                result = new UploadDocumentResult(response);
            }
            catch (FaultException ex)
            {
                // Keeps the SOAP fault code's local name; for example, a code named Client gives
                // FaultCode "Client".
                result = new UploadDocumentResult(response, ex.Message, ex.Code.Name);
            }
            catch (Exception ex)
            {
                // Any other exception, including argument and XBRL errors from the builder, gets
                // the resource's no-error-code value. This handler must follow the FaultException
                // one, because FaultException derives from Exception.
                result = new UploadDocumentResult(response, ex.Message, Properties.Resources.SbrClientResultNoErrorCodeSpecified);
            }

            // Runs outside the try block, so a reference number longer than ten characters after
            // stripping throws SbrPortalException to the caller.
            SetResultProperties(result, companyNumber);
            return result;
        }

        /// <summary>
        /// Uses the same per-call factory and channel pattern as the upload; the builder throws
        /// ArgumentException for an empty key or tag before any request is sent.
        /// </summary>
        public SbrAnnouncementService.getAnnouncementsProcessResponse GetAnnouncementsProcess(string apiKey, string documentReferenceTag)
        {
            using (var factory = GetAnnouncementChannelFactory())
            {
                var channel = factory.CreateChannelWithCurrentEndpoint();
                try
                {
                    var request = _requestBuilder.CreateGetAllDocumentStatusMessagesRequest(apiKey, documentReferenceTag);
                    return channel.getAnnouncementsProcess(request);
                }
                finally
                {
                    // Ensure that communications object is always explicitly destroyed;
                    // in particular, ensure that it is never internally cached for reuse.
                    (channel as IDisposable)?.Dispose();
                }
            }
        }

        public SbrStatusService.getLatestStatusResponse GetLatestStatus(string apiKey, string referenceTag)
        {
            using (var factory = _channelFactoryFactory.CreateChannelFactory<SbrStatusService.StatusServicePortType>(_connectionSettings))
            {
                var channel = factory.CreateChannelWithCurrentEndpoint();
                try
                {
                    // No builder validation applies here, so null or empty values are sent to the
                    // service as they are.
                    var request = new SbrStatusService.getLatestStatusRequest(apiKey, referenceTag);
                    return channel.getLatestStatus(request);
                }
                finally
                {
                    // Ensure that communications object is always explicitly destroyed;
                    // in particular, ensure that it is never internally cached for reuse.
                    (channel as IDisposable)?.Dispose();
                }
            }
        }

        /// <summary>
        /// Queries the status first and fetches announcements only when the status code is MSGSUC.
        /// Any exception along the way is recorded on the returned result rather than thrown.
        /// </summary>
        public DocumentStatus GetDocumentStatus(string apiKey, string documentReferenceTag)
        {
            SbrAnnouncementService.getAnnouncementsProcessResponse announcementProcessResponse = null;
            var result = new DocumentStatus();
            try
            {
                var latestStatus = GetLatestStatus(apiKey, documentReferenceTag);
                // If the status response has a null return, the resulting NullReferenceException
                // is caught by the general handler and recorded as a fault.
                result.SetState(latestStatus.@return.statusCode, latestStatus.@return.description);
                // For any other status code the message fields keep their defaults, such as
                // HasMessages false and TimestampReceived equal to DateTime.MinValue.
                if (result.PortalState == "MSGSUC")
                {
                    announcementProcessResponse = GetAnnouncementsProcess(apiKey, documentReferenceTag);
                    result.Parse(announcementProcessResponse);
                }
            }
            catch (FaultException ex)
            {
                // SetError does not clear the state, so a failure during the announcement call
                // keeps the status code already recorded alongside the fault.
                result.SetError(
                    ex.Message,
                    ex.Code.Name);
            }
            catch (Exception ex)
            {
                result.SetError(
                    ex.Message,
                    Properties.Resources.SbrClientResultNoErrorCodeSpecified);
            }

            // Copies the result onto this client; UniqueSbrReferenceNumber and
            // DocumentUploadConfirmedAt are set to null for status queries.
            SetResultProperties(result);
            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns a new factory on each call; the caller owns it and must dispose it, as the using
        /// blocks do.
        /// </summary>
        private ICustomConfigurationChannelFactory<SbrAnnouncementService.AnnouncementServicePortTypeChannel> GetAnnouncementChannelFactory()
        {
            return _channelFactoryFactory.CreateChannelFactory<SbrAnnouncementService.AnnouncementServicePortTypeChannel>(_connectionSettings);
        }

        private ICustomConfigurationChannelFactory<SbrUploadService.DocumentUploadServicePortTypeChannel> GetUploadChannelFactory()
        {
            return _channelFactoryFactory.CreateChannelFactory<SbrUploadService.DocumentUploadServicePortTypeChannel>(_connectionSettings);
        }

        private void SetResultProperties(DocumentStatus documentStatus)
        {
            PortalState = documentStatus.PortalState;
            PortalStateDescription = documentStatus.PortalStateDescription;
            HasFault = documentStatus.HasFault;
            FaultMessage = documentStatus.FaultMessage;
            FaultCode = documentStatus.FaultCode;
            PiTag = documentStatus.PiTag;
            SbrReferenceTag = documentStatus.SbrReferenceTag;
            UniqueSbrReferenceNumber = null;
            DocumentUploadConfirmedAt = null;
            HasMessages = documentStatus.HasMessages;
            DeliveryTag = documentStatus.DeliveryTag;
            MessageType = documentStatus.MessageType;
            MessageContent = documentStatus.MessageContent;
            TimestampReceived = documentStatus.TimestampReceived;
        }

        /// <summary>
        /// Also resets the announcement fields, so values from an earlier status query do not
        /// remain after an upload.
        /// </summary>
        private void SetResultProperties(UploadDocumentResult uploadDocumentResult, string companyNumber)
        {
            HasFault = uploadDocumentResult.HasFault;
            FaultMessage = uploadDocumentResult.FaultMessage;
            FaultCode = uploadDocumentResult.FaultCode;
            PiTag = uploadDocumentResult.PiTag;
            SbrReferenceTag = uploadDocumentResult.SbrReferenceTag;
            // Uses the caller-supplied company number, not one read from the response.
            UniqueSbrReferenceNumber = ExtractUniqueSbrReferenceNumber(uploadDocumentResult.SbrReferenceTag, companyNumber);
            if (uploadDocumentResult.DocumentReceivedAt != null)
            {
                DocumentUploadConfirmedAt = ((DateTime)uploadDocumentResult.DocumentReceivedAt).ToString(CultureInfo.InvariantCulture);
            }
            HasMessages = false;
            DeliveryTag = null;
            MessageType = null;
            MessageContent = null;
            // new DateTime() equals DateTime.MinValue, the same default a fresh DocumentStatus
            // carries.
            TimestampReceived = new DateTime();
        }

        /// <summary>
        /// Same logic as the protected helper in RequestResult, which this class cannot reach
        /// because it does not derive from it. Replace removes every occurrence, so company "42"
        /// and tag "42A42B" give "AB".
        /// </summary>
        private static string ExtractUniqueSbrReferenceNumber(string sbrReferenceTag, string companyNumber)
        {
            if (string.IsNullOrEmpty(sbrReferenceTag) || string.IsNullOrEmpty(companyNumber))
            {
                return sbrReferenceTag;
            }
            string result = sbrReferenceTag.Replace(companyNumber, string.Empty);
            CheckUniqueReferenceNumberLength(result);
            return result;
        }

        private static void CheckUniqueReferenceNumberLength(string uniqueSbrReferenceNumber)
        {
            // Only an over-long remainder throws; a shorter or empty one is accepted.
            if (uniqueSbrReferenceNumber.Length > _uniqueSbrReferenceNumberLength)
            {
                throw new SbrPortalException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnexpectedUniqueSbrReferenceNumberLength, _uniqueSbrReferenceNumberLength, uniqueSbrReferenceNumber.Length));
            }
        }
        #endregion
    }
}
