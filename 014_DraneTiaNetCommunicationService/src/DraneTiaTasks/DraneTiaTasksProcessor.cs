using System;
using System.Globalization;
using System.Threading;
using DraneTia.Communicator.Communicators;
using DraneTia.Communicator.Requests;
using DraneTia.Net.CommunicationService.OdpMessaging;
using DraneTia.Net.CommunicationService.Properties;
using DraneTia.Shared.Logging;
using DraneTia.Shared.Utility.DependencyInjection;

namespace DraneTia.Net.CommunicationService.DraneTiaTasks
{
    /// <summary>
    /// Service for processing DraneTia tasks periodically by sending ExecuteTask requests to DraneTia.
    /// </summary>
    [Service]
    public sealed class DraneTiaTasksProcessor : IDraneTiaTasksProcessor
    {
        /// <summary>
        /// The locks are static while the state is per instance, so all instances of this class
        /// share them.
        /// </summary>
        private static readonly object _timerChangeLock = new object();
        private static readonly object _processingLock = new object();

        private bool _isProcessing;
        private Timer _processTasksTimer;
        private IDraneTiaMessageSender _draneTiaMessageSender;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="draneTiaMessageSender">Service used for sending messages to DraneTia.</param>
        public DraneTiaTasksProcessor(IDraneTiaMessageSender draneTiaMessageSender)
        {
            if (draneTiaMessageSender == null)
            {
                throw new ArgumentNullException("draneTiaMessageSender");
            }

            _draneTiaMessageSender = draneTiaMessageSender;
        }

        /// <summary>
        /// Start to process DraneTia tasks.
        /// Periodically send an execute task request to DraneTia.
        /// </summary>
        public void Start()
        {
            // Create the timer.
            if (_processTasksTimer == null)
            {
                // A double check under the lock makes sure two concurrent Start calls create only
                // one timer.
                lock (_timerChangeLock)
                {
                    if (_processTasksTimer == null)
                    {
                        // The first request goes out after 100 ms, then every
                        // ProcessNotificationInterval.
                        _processTasksTimer = new Timer(ProcessTask, null, TimeSpan.FromMilliseconds(100), Settings.Default.ProcessNotificationInterval);
                        MessageLogger.LogInformation(Resources.MessageNotificationProcessingStarted);
                    }
                }
            }
        }

        /// <summary>
        /// Stop to process DraneTia tasks.
        /// </summary>
        public void Stop()
        {
            // Cleanup the timer.
            if (_processTasksTimer != null)
            {
                lock (_timerChangeLock)
                {
                    if (_processTasksTimer != null)
                    {
                        // The timer is stopped before disposal so no new tick starts; a tick
                        // already running still finishes.
                        _processTasksTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        _processTasksTimer.Dispose();
                        _processTasksTimer = null;
                        MessageLogger.LogInformation(Resources.MessageNotificationProcessingStopped);
                    }
                }
            }
        }

        /// <summary>
        /// Callback for the processing timer;
        /// Send an execute task request to DraneTia.
        /// </summary>
        /// <param name="state">Not used.</param>
        private void ProcessTask(object state)
        {
            // This flag check skips the tick if the previous request is still running, so slow
            // sends never overlap.
            bool isProcessing = _isProcessing;
            if (!_isProcessing)
            {
                lock (_processingLock)
                {
                    // The flag is read again under the lock, because another tick may have claimed
                    // it after the unlocked read.
                    isProcessing = _isProcessing;
                    if (!isProcessing)
                    {
                        _isProcessing = true;
                    }
                }
            }

            if (!isProcessing)
            {
                try
                {
                    // Send an execute task request to DraneTia.
                    ExecuteTaskRequest request = RequestFactory.Instance.CreateRequest<ExecuteTaskRequest, ExecuteTaskResponse>(new NoCommunicator());
                    request.SystemRequest = true;
                    _draneTiaMessageSender.SendMessage(request);
                }
                catch (Exception ex)
                {
                    // Log an error, but don't throw the exception, otherwise the timer stops.
                    MessageLogger.LogWarning(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.ExceptionProcessingNotificationsFailed,
                            ex.Message));
                }
                finally
                {
                    lock (_processingLock)
                    {
                        // The flag is cleared in finally, so a failed send does not block every
                        // later tick.
                        _isProcessing = false;
                    }
                }
            }
        }
    }
}
