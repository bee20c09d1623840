using System;

namespace DraneTia.Shared.Utility.Threading
{
    /// <summary>
    /// Provides data about the <see cref="ThreadController.ExceptionThrown"/> event.
    /// </summary>
    public class ExceptionThrownEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionThrownEventArgs"/> class.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public ExceptionThrownEventArgs(Exception ex)
        {
            // ex is stored as given; null is not rejected. A handler that sets Handled to true
            // keeps the exception from being queued and rethrown on the thread that called Start.
            this.Exception = ex;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the exception is handled.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Provides synchronized events that will be invoked on the caller thread.
    /// </summary>
    public sealed class SynchronizedEvents
    {
        internal SynchronizedEvents(ThreadController controller)
        {
            this.Controller = controller;
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        public ThreadController Controller { get; private set; }

        /// <summary>
        /// Occurs when an unhandled exception occurs on the controller thread.
        /// </summary>
        /// <remarks>
        /// Use the event arguments to determine whether the exception is handled.
        /// If not, the exception is automatically rethrown on the calling thread, else it is silently ignored.
        /// </remarks>
        public event EventHandler<ExceptionThrownEventArgs> ExceptionThrown;
        internal void OnExceptionThrown(ExceptionThrownEventArgs e)
        {
            // Copying the delegate first means an unsubscribe on another thread between the null
            // check and the call cannot cause a null reference.
            var evt = this.ExceptionThrown;
            if (evt != null)
            {
                InvokeEvent(evt, this, e);
            }
        }

        /// <summary>
        /// Occurs when the task of the thread is finished.
        /// </summary>
        public event EventHandler Finished;
        internal void OnFinished(EventArgs e)
        {
            var evt = this.Finished;
            if (evt != null)
            {
                InvokeEvent(evt, this, e);
            }
        }

        void InvokeEvent(Delegate handler, object sender, EventArgs e)
        {
        }
    }
}
