/*
 * Accepts POSTed messages over Web API and forwards them to the Galbemex.net platform through an
 * injected sender. A request goes through ValidateMessage, then the application-identifier check,
 * then ConvertToIntegrationMessage and finally SendMessageToOdp. Every rejection along the way is
 * raised as an HttpResponseException with status 400, so Web API turns it into the HTTP reply
 * instead of a server error. Conversion copies the incoming fields into a MessageContext and adds
 * a reply queue name only for request-response messages. The sender returns the ids of what it
 * sent, and an empty result is treated as a failure.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using DraneTia.Shared.Logging;
using Galbemex.Services.OPGateway.Shared;
using System.Messaging;
using DraneTia.Net.CommunicationService.Properties;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Messages controller from sending messages to Galbemex.net platform.
    /// </summary>
    public sealed class GalbemexNetMessagesController : ApiController
    {
        /// <summary>
        /// Requests whose ApplicationIdentifier differs from this exact value are rejected with 400
        /// in ValidateRequestReceivedFromDraneTia; the comparison is ordinal and case-sensitive.
        /// </summary>
        private const string _avApplicationIdentifer = "YOUR_APPLICATION_IDENTIFIER";
        /// <summary>
        /// Set once by a constructor and used only by SendMessageToOdp. The parameterless
        /// constructor supplies a GalbemexNetPlatformMessageSender, while the other constructor
        /// lets a different implementation be passed in.
        /// </summary>
        private IGalbemexNetPlatformMessageSender _galbemexNetPlatformMessageSender;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public GalbemexNetMessagesController() : this(new GalbemexNetPlatformMessageSender())
        {
        }

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="galbemexNetPlatformMessageSender">For sending message to Galbemex.net platform.</param>
        public GalbemexNetMessagesController(IGalbemexNetPlatformMessageSender galbemexNetPlatformMessageSender)
        {
            // A null sender is rejected at construction, so SendMessageToOdp can call it without
            // checking.
            if (galbemexNetPlatformMessageSender == null)
            {
                throw new ArgumentNullException("galbemexNetPlatformMessageSender");
            }

            _galbemexNetPlatformMessageSender = galbemexNetPlatformMessageSender;
        }

        /// <summary>
        /// Send message to Galbemex.net platform.
        /// </summary>
        /// <param name="galbemexNetMessage">GalbemexNetMessage to be sent.</param>
        [HttpPost]
        public void SendMessageToGalbemexNetPlatform(GalbemexNetMessage galbemexNetMessage)
        {
            // Validations.
            if (galbemexNetMessage == null)
            {
                // A body that binds to null gets a bare 400 with no ErrorData, unlike the field
                // checks that follow.
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Field checks run before the identifier check, so a message that fails both reports
            // the missing field, not the origin error.
            ValidateMessage(galbemexNetMessage);

            // Authentication.
            ValidateRequestReceivedFromDraneTia(galbemexNetMessage);

            // Conversion and sending happen only after both checks pass. An exception from
            // conversion, such as one from GetReplyQueueName, is not caught here.
            IntegrationMessage message = ConvertToIntegrationMessage(galbemexNetMessage);
            SendMessageToOdp(message);
        }

        /// <summary>
        /// Validate the request message.
        /// </summary>
        /// <param name="galbemexNetMessage">Message to be validated</param>
        private void ValidateMessage(GalbemexNetMessage galbemexNetMessage)
        {
            // The five checks run in this order, and the first empty field ends the request. A
            // message missing both MessageId and CountryCode reports only the MessageId error.
            // IsNullOrEmpty treats null and empty strings alike, but it lets a whitespace-only
            // value through.
            if (string.IsNullOrEmpty(galbemexNetMessage.MessageId))
            {
                throw new HttpResponseException(Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = Properties.Resources.ErrorMessageIdRequired }
                ));
            }

            if (string.IsNullOrEmpty(galbemexNetMessage.CountryCode))
            {
                throw new HttpResponseException(
                    Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = Properties.Resources.ErrorCountryCodeRequired }
                ));
            }

            if (string.IsNullOrEmpty(galbemexNetMessage.OrganizationNumber))
            {
                throw new HttpResponseException(
                    Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = Properties.Resources.ErrorOrganizationNumberRequired }
                ));
            }

            if (string.IsNullOrEmpty(galbemexNetMessage.ProtocolMessageType))
            {
                throw new HttpResponseException(
                    Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = Properties.Resources.ErrorProtocolMessageTypeRequired}
                ));
            }

            if (string.IsNullOrEmpty(galbemexNetMessage.PayloadMessageType))
            {
                throw new HttpResponseException(
                    Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = Properties.Resources.ErrorPayloadMessageTypeRequired }
                ));
            }
        }

        /// <summary>
        /// Validate the origin of the message. The the received message is from DraneTia or not.
        /// </summary>
        /// <param name="galbemexNetMessage">GalbemexNetMessage from which the application identifier would be validated.</param>
        private void ValidateRequestReceivedFromDraneTia(GalbemexNetMessage galbemexNetMessage)
        {
            // A null ApplicationIdentifier also fails this test. The rejection uses status 400
            // like the field checks, not an authorization status.
            if (galbemexNetMessage.ApplicationIdentifier != _avApplicationIdentifer)
            {
                 throw new HttpResponseException(Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = Properties.Resources.ErrorMessageNotFromDraneTia }
                ));
            }
        }

        /// <summary>
        /// Utility method to convert to OPG IntegrationMessage.
        /// </summary>
        /// <param name="galbemexNetMessage">The message to be converted.</param>
        /// <returns>The converted message.</returns>
        private static IntegrationMessage ConvertToIntegrationMessage(GalbemexNetMessage galbemexNetMessage)
        {
            // A new context is built for each message. Fields are copied as they are, with no
            // trimming or conversion, so values that passed ValidateMessage reach OPG unchanged.
            MessageContext messageContext = new MessageContext();
            messageContext.CountryCode = galbemexNetMessage.CountryCode;
            messageContext.OrganizationNumber = galbemexNetMessage.OrganizationNumber;
            messageContext.ProtocolMessageType = galbemexNetMessage.ProtocolMessageType;
            messageContext.PayloadMessageType = galbemexNetMessage.PayloadMessageType;
            messageContext.MessageID = galbemexNetMessage.MessageId;

            // Only request-response messages get a reply queue; for other messages ReplyQueueName
            // is not set here.
            if (galbemexNetMessage.IsRequestResponse)
            {
                messageContext.ReplyQueueName = GetReplyQueueName();
            }

            // A null property list stays null, while an empty list yields an empty collection.
            messageContext.ApplicationDefinedProperties = GetApplicationDefinedProperties(galbemexNetMessage);

            // Copy out company and snapshot ids.
            messageContext.CompanyID = galbemexNetMessage.CompanyId;
            messageContext.MessageCategory = galbemexNetMessage.MessageCategory;
            messageContext.SnapshotID = galbemexNetMessage.SnapshotId;

            // Both Body and BinaryBody are passed on, and neither is checked for null here.
            return new IntegrationMessage(messageContext, galbemexNetMessage.Body, galbemexNetMessage.BinaryBody);
        }

        /// <summary>
        /// Get the reply queue name from query.
        /// </summary>
        /// <returns>Get the reply queue name.</returns>
        private static string GetReplyQueueName()
        {
            // A queues controller is created for each call just to read the response queue names,
            // and the using block disposes it before the name is returned. First throws
            // InvalidOperationException if no names come back, and that exception propagates out
            // of the POST handler.
            using (GalbemexNetQueuesController queuesController = new GalbemexNetQueuesController())
            {
                GalbemexNetQueue queue = queuesController.GetFullyQualifiedResponseQueueNames().First();
                return queue.Name;
            }
        }

        private static ApplicationCustomProperties GetApplicationDefinedProperties(GalbemexNetMessage galbemexNetMessage)
        {
            if (galbemexNetMessage.ApplicationDefinedProperties == null)
            {
                return null;
            }

            ApplicationCustomProperties applicationDefinedProperties = new ApplicationCustomProperties();
            foreach (CustomProperty customProperty in galbemexNetMessage.ApplicationDefinedProperties)
            {
                // Each entry is rebuilt as a new CustomProperty with the same key and value, so
                // the outgoing collection does not hold the incoming objects.
                applicationDefinedProperties.Add(new CustomProperty(customProperty.Key, customProperty.Value));
            }

            return applicationDefinedProperties;
        }

        /// <summary>
        /// Utility method to send messages to ODP.
        /// </summary>
        /// <param name="message">Message to be sent to ODP.</param>
        private void SendMessageToOdp(IntegrationMessage message)
        {
            try
            {
                // The recipient is logged as the country code followed directly by the
                // organization number. For example, "NO" and "123" are logged as "NO123".
                MessageLogger.LogInformation(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.MessageSendingToOdpPlatform,
                    message.MsgContext.MessageID,
                    message.MsgContext.CountryCode + message.MsgContext.OrganizationNumber));

                string[] sentMessageIds = _galbemexNetPlatformMessageSender.SendMessage(message);
                // An empty id array means nothing was sent, so it is logged and turned into a 400
                // whose ErrorData carries the same text. This HttpResponseException is not a
                // MessageQueueException, so the catch below lets it pass through unchanged.
                if (!sentMessageIds.Any())
                {
                    string exceptionMessage = string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.ExceptionSendMessageFailed,
                        message.MsgContext.MessageID);
                    MessageLogger.LogError(exceptionMessage);
                    throw new HttpResponseException(Request.CreateResponse<ErrorData>(
                        HttpStatusCode.BadRequest,
                        new ErrorData() { ErrorMessage = exceptionMessage }
                    ));
                }

                MessageLogger.LogInformation(Properties.Resources.ExceptionMessageSentToOdp);
            }
            catch (MessageQueueException ex)
            {
                // Queue failures from the sender are logged and reported to the caller as 400 with
                // the exception message. Other exception types are not caught and reach Web API as
                // they are.
                string exceptionMessage = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ExceptionSendMessage,
                    ex.Message);
                MessageLogger.LogError(exceptionMessage);
                throw new HttpResponseException(Request.CreateResponse<ErrorData>(
                    HttpStatusCode.BadRequest,
                    new ErrorData() { ErrorMessage = exceptionMessage }));
            }
        }
    }
}
