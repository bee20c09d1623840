/*
 * Starts listening on the local response queue for Galbemex.net platform messages and retries
 * until the message queue is available. Start arms a timer whose first tick comes after 100 to 199
 * ms and which then repeats every RetryWaitTimeAfterError. Each tick before success builds a
 * processor, creates the response and dead-letter queues when missing, and opens the processor
 * with one listener. A failed attempt is logged and left for the next tick; once _started is true,
 * the following tick disposes the timer. Stop and Dispose tear everything down and reset _started,
 * so a later Start begins again.
 */
using System;
using System.Globalization;
using System.Messaging;
using System.Threading;
using DraneTia.Net.CommunicationService.Properties;
using DraneTia.Net.CommunicationService.SyncEngine;
using DraneTia.Shared.Logging;
using DraneTia.Shared.Utility.DependencyInjection;
using Galbemex.Services.OPGateway.Shared;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Service to process messages from Galbemex.net platform.
    /// </summary>
    [Service]
    public sealed class GalbemexNetPlatformMessageProcesser : IGalbemexNetPlatformMessageProcesser, IDisposable
    {
        private IDraneTiaMessageSender _draneTiaMessageSender;
        private ICommunicationServiceMessageProcessorFactory _messageProcessorFactory;
        private ISyncEngineHost _syncEngineHost;
        /// <summary>
        /// Assigned before the queue is opened, so after a failed attempt this may hold a processor
        /// that is not open. The next tick replaces it, and Stop skips closing it.
        /// </summary>
        private ICommunicationServiceMessageProcessor _messageProcessor;
        /// <summary>
        /// Adds 0 to 99 ms to the first timer delay. For example, Next(100) returning 42 gives a
        /// first tick after 142 ms.
        /// </summary>
        private Random _random;
        private Timer _messageProcessingStartTimer;
        private bool _started;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="draneTiaMessageSender">Service used for sending messages to DraneTia.</param>
        public GalbemexNetPlatformMessageProcesser(
            IDraneTiaMessageSender draneTiaMessageSender,
            ICommunicationServiceMessageProcessorFactory communicationServiceMessageProcessorFactory,
            ISyncEngineHost syncEngineHost)
        {
            if (draneTiaMessageSender == null)
            {
                throw new ArgumentNullException("draneTiaMessageSender");
            }

            if (communicationServiceMessageProcessorFactory == null)
            {
                throw new ArgumentNullException("communicationServiceMessageProcessorFactory");
            }

            if (syncEngineHost == null)
            {
                throw new ArgumentNullException("syncEngineHost");
            }

            _draneTiaMessageSender = draneTiaMessageSender;
            _messageProcessorFactory = communicationServiceMessageProcessorFactory;
            _syncEngineHost = syncEngineHost;
            _random = new Random();
        }

        /// <summary>
        /// Start to process messages received from Galbemex.net platform.
        /// Process the message by StartMessageProcessing (callback) method.
        /// </summary>
        public void Start()
        {
            // A second Start while the timer exists does nothing. After a successful start the
            // timer is disposed and nulled. Calling Start again then arms a new timer, whose first
            // tick sees _started still true and just disposes it.
            if (_messageProcessingStartTimer == null)
            {
                _messageProcessingStartTimer = new System.Threading.Timer(
                    StartMessageProcessing,
                    null,
                    TimeSpan.FromMilliseconds(100 + _random.Next(100)),
                    Settings.Default.RetryWaitTimeAfterError);
            }
        }

        private void CreateDeadLetterQueue()
        {
            // This processor is used only to check for and create the queue named
            // LocalResponseQueueName plus DeadLetters; it is never opened or kept.
            ICommunicationServiceMessageProcessor deadLetterQueueMessageProcessor = _messageProcessorFactory.CreateCommunicationServiceProcessor(
                GalbemexNetQueuesController.LocalResponseQueueName + "DeadLetters",
                _draneTiaMessageSender,
                _syncEngineHost);

            if (!deadLetterQueueMessageProcessor.CheckQueueExist())
            {
                deadLetterQueueMessageProcessor.CreateQueue();
            }
        }

        /// <summary>
        /// Stops listening for Galbemex.net Platform messages.
        /// </summary>
        public void Stop()
        {
            // Dispose the message processing start timer.
            DisposeMessageProcesssingStartTimer();

            // Close the message processor.
            if (_messageProcessor != null)
            {
                // Only an open processor is closed; one left from a failed start was never opened.
                if (_messageProcessor.IsOpen)
                {
                    _messageProcessor.Close();
                }

                _messageProcessor = null;
                MessageLogger.LogInformation(Resources.MessageGalbemexNetMessageProcessorStopped);
            }


            // Reset so that a later Start opens a new processor instead of the timer disposing
            // itself.
            _started = false;
        }

        /// <summary>
        /// Dispose stops the Galbemex.net platform message processor.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Message processing start.
        /// </summary>
        private void StartMessageProcessing(object state)
        {
            if (!_started)
            {
                try
                {
                    // Create a service for communicating with OPG. Creates the message queue, if it doesn't exists.
                    _messageProcessor = _messageProcessorFactory.CreateCommunicationServiceProcessor(
                        GalbemexNetQueuesController.LocalResponseQueueName,
                        _draneTiaMessageSender,
                        _syncEngineHost);

                    // A MessageQueueException at any step up to Open leaves _started false, and
                    // the next tick repeats the whole sequence with a fresh processor.
                    if (!_messageProcessor.CheckQueueExist())
                    {
                        _messageProcessor.CreateQueue();
                    }

                    // Create the dead letter queue if it doesn't exist.
                    CreateDeadLetterQueue();

                    _messageProcessor.SetListeners(1);
                    _messageProcessor.Open();
                    // Set only after Open returns, so a failure in Open is retried.
                    _started = true;

                    MessageLogger.LogInformation(Resources.MessageGalbemexNetMessageProcessorStarted);
                }
                catch (MessageQueueException ex)
                {
                    // Both caught exception types log the same warning with the retry interval.
                    // They are swallowed, so the timer keeps firing.
                    MessageLogger.LogWarning(string.Format(CultureInfo.InvariantCulture,
                        Resources.WarningMsmqNotAvailableRetryScheduled,
                        ex.Message,
                        Properties.Settings.Default.RetryWaitTimeAfterError));
                }
                catch (InvalidOperationException ex)
                {
                    MessageLogger.LogWarning(string.Format(CultureInfo.InvariantCulture,
                        Resources.WarningMsmqNotAvailableRetryScheduled,
                        ex.Message,
                        Properties.Settings.Default.RetryWaitTimeAfterError));
                }
            }
            else
            {
                // Reached on the first tick after a successful start, when the timer is no longer
                // needed.
                DisposeMessageProcesssingStartTimer();
            }
        }

        /// <summary>
        /// Cleanup message processing start timer.
        /// </summary>
        private void DisposeMessageProcesssingStartTimer()
        {
            if (_messageProcessingStartTimer != null)
            {
                // Change to Infinite stops further ticks before Dispose. Nulling the field lets
                // Start create a new timer.
                _messageProcessingStartTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _messageProcessingStartTimer.Dispose();
                _messageProcessingStartTimer = null;
            }
        }
    }
}
