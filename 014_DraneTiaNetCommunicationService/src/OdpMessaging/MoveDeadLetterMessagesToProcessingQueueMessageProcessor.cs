/*
 * Drains a queue by resending each message, with its retry properties removed, to the local
 * response queue that CommunicationServiceMessageProcessor reads. Once cleared, a message is
 * treated there as fresh and its AVRETRYCOUNT restarts at 1 on the next failure. Successful moves
 * are counted in ProcessedMessages. A failed move is logged and swallowed, and that message is not
 * counted.
 */
using DraneTia.Net.CommunicationService.Properties;
using DraneTia.Shared.Logging;
using System;
using System.Globalization;
using System.Linq;
using Galbemex.Services.OPGateway.Shared;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Processor moving messages from the dead letter queue to the processing queue.
    /// </summary>
    public sealed class MoveDeadLetterMessagesToProcessingQueueMessageProcessor : MessageProcessor<IntegrationMessage>, ICommunicationServiceMessageProcessor
    {
        /// <summary>
        /// The same fully qualified response queue that CommunicationServiceMessageProcessor
        /// requeues to.
        /// </summary>
        private string _toBeprocessedMessagesQueueName;

        /// <summary>
        /// Instance of type <see cref="MoveDeadLetterMessagesToProcessingQueueMessageProcessor"/>.
        /// </summary>
        /// <param name="queueName">The name of the queue</param>
        public MoveDeadLetterMessagesToProcessingQueueMessageProcessor(string queueName)
            : base(queueName)
        {
            // Single throws unless the controller returns exactly one queue, and it returns a
            // one-element list.
            using (var controller = new GalbemexNetQueuesController())
            {
                _toBeprocessedMessagesQueueName = controller.GetFullyQualifiedResponseQueueNames().Single().Name;
            }
        }

        /// <summary>
        /// Gets the number of processed messages.
        /// </summary>
        public int ProcessedMessages { get; private set; }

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
            // Null is rejected outside the try, so it is thrown rather than logged.
            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }

            try
            {
                SendMessageToProcessingQueue(msg);
                // The counter rises only after the transacted send returns without throwing.
                ProcessedMessages++;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the log entry names the message ID and payload
                // type.
                MessageLogger.LogError(ex, string.Format(CultureInfo.CurrentCulture, Resources.MessageCouldNotBeMovedToProcessingQueue, msg.MsgContext.MessageID, msg.MsgContext.PayloadMessageType));
            }
        }

        private void SendMessageToProcessingQueue(IntegrationMessage msg)
        {
            // Retry data is stripped first, so the resent message is not held back by an old
            // NEXTTRYDATETIME.
            ClearRetryDataFromMessage(msg);
            MSMQUtil.SendTransactedMessages(new[] { msg }, new[] { msg.MsgContext.MessageID }, _toBeprocessedMessagesQueueName, 0.0);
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

        /// <summary>
        /// These explicit interface members forward to the inherited base-class members.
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
