/*
 * Handles each IntegrationMessage taken from the processor's queue. A message carrying a future
 * NEXTTRYDATETIME (once the delay window is active) is put back on the local response queue after
 * a pause. Any other message goes to the sync engine host if its payload type is a master-data
 * type, or is wrapped in a GalbemexNetMessageReceivedRequest and passed to the message sender. BOS
 * timeout and COM exceptions are logged, waited on and rethrown. Other failures raise the
 * AVRETRYCOUNT property, set an exponentially growing NEXTTRYDATETIME and requeue the message, or
 * dead-letter it once the count passes the configured maximum. All retry state lives in the
 * message's own application-defined properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using DraneTia.Communicator.Communicators;
using DraneTia.Communicator.Requests;
using DraneTia.Net.CommunicationService.Properties;
using DraneTia.Net.CommunicationService.SyncEngine;
using DraneTia.Shared.Logging;
using Galbemex.Services.OPGateway.Shared;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Processor receiving messages.
    /// </summary>
    public sealed class CommunicationServiceMessageProcessor : MessageProcessor<IntegrationMessage>, ICommunicationServiceMessageProcessor
    {
        /// <summary>
        /// Receives every message whose payload type is not a master-data type.
        /// </summary>
        private IDraneTiaMessageSender _draneTiaMessageSender;
        /// <summary>
        /// Receives every message whose payload type is a master-data type.
        /// </summary>
        private ISyncEngineHost _syncEngineHost;
        /// <summary>
        /// Fully qualified local response queue, used as the requeue target; it comes from the
        /// queues controller, not from the constructor's queueName.
        /// </summary>
        private string _queueName;

        /// <summary>
        /// Instance of type <see cref="CommunicationServiceMessageProcessor"/>.
        /// </summary>
        /// <param name="queueName">The name of the queue</param>
        /// <param name="draneTiaMessageSender">Instance of type <see cref="IDraneTiaMessageSender" /> for sending messages to DraneTia.</param>
        /// <param name="syncEngineHost">Host for running the OPG sync engine services</param>
        public CommunicationServiceMessageProcessor(string queueName, IDraneTiaMessageSender draneTiaMessageSender, ISyncEngineHost syncEngineHost)
            : base(queueName)
        {
            // Both dependencies are checked before the queue name lookup, so a bad argument fails
            // without touching the queues controller.
            if (draneTiaMessageSender == null)
            {
                throw new ArgumentNullException("draneTiaMessageSender");
            }
            if (syncEngineHost == null)
            {
                throw new ArgumentNullException("syncEngineHost");
            }

            _draneTiaMessageSender = draneTiaMessageSender;
            _syncEngineHost = syncEngineHost;
            // The controller returns a one-element list; Single throws if that ever holds zero or
            // several entries.
            using (var controller = new GalbemexNetQueuesController())
            {
                _queueName = controller.GetFullyQualifiedResponseQueueNames().Single().Name;
            }
        }

        /// <summary>
        /// The process.
        /// </summary>
        /// <param name="msg">
        /// The message.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Will be thrown if <paramref name="msg"/> is <c>null</c>.
        /// </exception>
        protected override void Process(IntegrationMessage msg)
        {
            // A null message throws here, outside the try, so it never reaches the retry handling.
            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }

            try
            {
                ProcessReceivedMessage(msg);
            }
            catch (BOSTimeOutException ex)
            {
                // BOS timeouts do not touch the retry counter; the thread sleeps, then the
                // exception is rethrown to the caller instead of being requeued here.
                LogErrorAndWaitBeforeRetry(ex);
                throw;
            }
            catch (BOSComException ex)
            {
                // Same treatment as a BOS timeout: log, sleep, rethrow, with no retry count
                // change.
                LogErrorAndWaitBeforeRetry(ex);
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is swallowed here, after the message has been requeued or
                // dead-lettered.
                HandleProcessingError(msg, ex);
            }
        }

        private void ProcessReceivedMessage(IntegrationMessage msg)
        {
            var isReadyToBeProcessedAgain = IsReadyToBeProcessedAgain(msg);
            if (isReadyToBeProcessedAgain)
            {
                MessageLogger.LogInformation(string.Format(CultureInfo.CurrentCulture, Resources.MessageGalbemexNetMessageReceived, msg.MsgContext.PayloadMessageType));
                SendMessageToCorrectReceiver(msg);
            }
            else
            {
                // The sleep keeps a queue that holds only not-yet-due messages from being cycled
                // through without pause.
                Thread.Sleep(Settings.Default.WaitTimeWhenTopMessageIsNotReadyToBeProcessedAgain);
                SendMessageToBackOfQueue(msg);
            }
        }

        private static bool IsReadyToBeProcessedAgain(IntegrationMessage msg)
        {
            // Returns false only when the property exists, the delay window is active and the
            // stored time is still ahead. For example, a value ten minutes from now defers the
            // message. Both sides are local time, because GetNextTryDateTime writes DateTime.Now
            // with the invariant culture.
            var notReadyToBeProcessedBefore = msg.MsgContext.ApplicationDefinedProperties.FirstOrDefault(p => p.Key == "NEXTTRYDATETIME");
            if (notReadyToBeProcessedBefore != null && MessageRetryDelayActive() && DateTime.Parse(notReadyToBeProcessedBefore.Value, CultureInfo.InvariantCulture) > DateTime.Now)
            {
                return false;
            }
            return true;
        }

        private static bool MessageRetryDelayActive()
        {
            // The setting's ticks are reinterpreted as UTC. Until that moment passes, the
            // NEXTTRYDATETIME check and retry counting are both off.
            return DateTime.UtcNow > new DateTime(Settings.Default.NoMessageReprocessingDelayUntil.Ticks, DateTimeKind.Utc);
        }

        private void SendMessageToCorrectReceiver(IntegrationMessage msg)
        {
            // Master-data messages bypass the request path and the sender entirely.
            var isMdmType = MasterDataTypes.IsMdmType(msg.MsgContext.PayloadMessageType);
            if (isMdmType)
            {
                _syncEngineHost.ProcessReceivedMdmMessage(msg);
            }
            else
            {
                var request = CreateDraneTiaRequest(msg);
                _draneTiaMessageSender.SendMessage<GalbemexNetMessageReceivedResponse>(request);
            }
        }

        private void HandleProcessingError(IntegrationMessage msg, Exception ex)
        {
            var retryCount = 0;
            UpdateRetryCountInMessage(msg, out retryCount);

            // With a maximum of 5, counts 1 to 5 are requeued and count 6 is dead-lettered. While
            // the delay window is inactive the count stays 0, so the message is always requeued,
            // provided the maximum is not negative.
            if (retryCount <= Settings.Default.MaxRetryCountMessageProcessing)
            {
                var noRetryBefore = GetNextTryDateTime(retryCount);
                UpdateNextRetryTimeInMessage(msg, noRetryBefore);

                LogError(ex, noRetryBefore);

                SendMessageToBackOfQueue(msg);
            }
            else
            {
                SendMessageToDeadLetterQueue(msg);
            }
        }

        private static void UpdateRetryCountInMessage(IntegrationMessage msg, out int retryCount)
        {
            var isRetryDelayActive = MessageRetryDelayActive();
            if (isRetryDelayActive)
            {
                // The first failure adds AVRETRYCOUNT as 1. Later failures parse the stored value,
                // add one and write it back, both with the invariant culture.
                retryCount = 1;
                var retryCountProperty = msg.MsgContext.ApplicationDefinedProperties.FirstOrDefault(p => p.Key == "AVRETRYCOUNT");
                if (retryCountProperty == null)
                {
                    msg.MsgContext.ApplicationDefinedProperties.Add(new CustomProperty("AVRETRYCOUNT", retryCount.ToString(CultureInfo.InvariantCulture)));
                }
                else
                {
                    retryCount = int.Parse(retryCountProperty.Value, CultureInfo.InvariantCulture);
                    retryCount = retryCount + 1;
                    retryCountProperty.Value = retryCount.ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // Retries are not counted before the delay window starts.
                retryCount = 0;
            }
        }

        private static DateTime GetNextTryDateTime(int retryCount)
        {
            // The result is base^count minutes, truncated to int. With base 2: count 0 gives 1
            // minute, count 1 gives 2 and count 3 gives 8.
            var calculatedNextTryInMinutes = (int)Math.Pow(Settings.Default.MessageRetryTimeBaseValue, retryCount);
            return DateTime.Now.AddMinutes(calculatedNextTryInMinutes);
        }

        private static void UpdateNextRetryTimeInMessage(IntegrationMessage msg, DateTime noRetryBefore)
        {
            // An existing entry is overwritten rather than duplicated, so the FirstOrDefault
            // lookup in IsReadyToBeProcessedAgain sees the latest time.
            var notReadyToBeProcessedBeforeProperty = msg.MsgContext.ApplicationDefinedProperties.FirstOrDefault(p => p.Key == "NEXTTRYDATETIME");
            if (notReadyToBeProcessedBeforeProperty == null)
            {
                msg.MsgContext.ApplicationDefinedProperties.Add(new CustomProperty("NEXTTRYDATETIME", noRetryBefore.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                notReadyToBeProcessedBeforeProperty.Value = noRetryBefore.ToString(CultureInfo.InvariantCulture);
            }
        }

        private static void LogError(Exception ex, DateTime noRetryBefore)
        {
            MessageLogger.LogError(ex, Resources.MessageUnexpectedError);
            MessageLogger.LogInformation(string.Format(CultureInfo.CurrentCulture, Resources.MessageRetryScheduled, noRetryBefore));
        }

        private static void LogErrorAndWaitBeforeRetry(Exception ex)
        {
            MessageLogger.LogError(ex, Resources.MessageUnexpectedError);
            // The logged retry time is the fixed wait setting, not a computed date.
            MessageLogger.LogInformation(string.Format(CultureInfo.CurrentCulture, Resources.MessageRetryScheduled, Settings.Default.RetryWaitTimeAfterError));
            Thread.Sleep(Settings.Default.RetryWaitTimeAfterError);
        }

        private void SendMessageToBackOfQueue(IntegrationMessage msg)
        {
            // Resends the message to the tail of the local response queue under its original
            // message ID, as a transacted send.
            MSMQUtil.SendTransactedMessages(new[] { msg }, new[] { msg.MsgContext.MessageID }, _queueName, 0.0);
        }

        private static void SendMessageToDeadLetterQueue(IntegrationMessage msg)
        {
            // The dead-letter copy carries neither a retry count nor a next-try time.
            ClearRetryDataFromMessage(msg);
            MSMQUtil.SendTransactedMessages(new[] { msg }, new[] { msg.MsgContext.MessageID }, GalbemexNetQueuesController.FullyQualifiedDeadLetterQueueName, 0.0);
        }

        private static void ClearRetryDataFromMessage(IntegrationMessage msg)
        {
            var retryCountProperty = msg.MsgContext.ApplicationDefinedProperties.FirstOrDefault(p => p.Key == "AVRETRYCOUNT");
            if (retryCountProperty != null)
            {
                msg.MsgContext.ApplicationDefinedProperties.Remove(retryCountProperty);
            }
            var noRetryBeforeProperty = msg.MsgContext.ApplicationDefinedProperties.FirstOrDefault(p => p.Key == "NEXTTRYDATETIME");
            if (noRetryBeforeProperty != null)
            {
                msg.MsgContext.ApplicationDefinedProperties.Remove(noRetryBeforeProperty);
            }
        }

        private static GalbemexNetMessageReceivedRequest CreateDraneTiaRequest(IntegrationMessage msg)
        {
            // Execute and ExecuteAsync on NoCommunicator throw NotSupportedException, so the
            // request is delivered through _draneTiaMessageSender, not through its own
            // communicator.
            var request = RequestFactory.Instance.CreateRequest<GalbemexNetMessageReceivedRequest, GalbemexNetMessageReceivedResponse>(new NoCommunicator());

            request.SystemRequest = true;
            // The same collection is assigned, so any retry properties on the message also appear
            // in the request XML.
            request.ApplicationDefinedProperties = msg.MsgContext.ApplicationDefinedProperties;
            request.BinaryBody = msg.BinaryMessageBody;
            request.Body = msg.MessageBody;
            request.CompanyId = msg.MsgContext.CompanyID;
            request.CountryCode = msg.MsgContext.CountryCode;
            request.MessageCategory = msg.MsgContext.MessageCategory;
            request.MessageId = msg.MsgContext.MessageID;
            request.OrganizationNumber = msg.MsgContext.OrganizationNumber;
            request.PayloadMessageType = msg.MsgContext.PayloadMessageType;
            request.ProtocolMessageType = msg.MsgContext.ProtocolMessageType;
            request.SnapshotId = msg.MsgContext.SnapshotID;

            return request;
        }

        /// <summary>
        /// These explicit interface members forward directly to the inherited base-class members.
        /// </summary>
        bool ICommunicationServiceMessageProcessor.IsOpen => IsOpen;

        bool ICommunicationServiceMessageProcessor.CheckQueueExist()
        {
            return CheckQueueExist();
        }

        void ICommunicationServiceMessageProcessor.CreateQueue()
        {
            CreateQueue();
        }

        void ICommunicationServiceMessageProcessor.SetListeners(int count)
        {
            SetListeners(count);
        }

        void ICommunicationServiceMessageProcessor.Open()
        {
            Open();
        }

        void ICommunicationServiceMessageProcessor.Close()
        {
            Close();
        }
    }
}
