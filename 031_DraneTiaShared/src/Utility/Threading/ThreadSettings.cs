using System;
using System.Diagnostics;

namespace DraneTia.Shared.Utility.Threading
{
    /// <summary>
    /// Provides additional settings for a <see cref="ThreadController"/> instance.
    /// </summary>
    public sealed class ThreadSettings
    {
        /// <summary>
        /// Gets or sets the type of the thread.
        /// </summary>
        /// <remarks>
        /// This setting should be changed before the <see cref="ThreadController.Start"/> method is called.
        /// </remarks>
        public ThreadType ThreadType { get; set; }

        /// <summary>
        /// Occurs when the task of the thread is finished.
        /// </summary>
        /// <remarks>
        /// ThreadFinished event handlers are automatic synchronized to the thread that calls the start method.
        /// </remarks>
        public event EventHandler ThreadFinished;
        /// <summary>
        /// Its signature matches EventHandler, so it is subscribed directly to the controller's
        /// ThreadFinished; it is called from the worker thread with the controller as sender.
        /// </summary>
        [DebuggerNonUserCode]
        internal void OnThreadFinished(object sender, EventArgs e)
        {
            var evt = this.ThreadFinished;
            if (evt != null)
            {
                evt(sender, e);
            }
        }

        /// <summary>
        /// Occurs when an unhandled exception occurs on the controller thread.
        /// </summary>
        /// <remarks>
        /// Use the event arguments to determine whether the exception is handled.
        /// If not, the exception is automatically rethrown on the calling thread, else it is silently ignored.
        /// ExceptionThrown event handlers are automatic synchronized to the thread that calls the start method.
        /// </remarks>
        public event EventHandler<ExceptionThrownEventArgs> ExceptionThrown;

        /// <summary>
        /// A handler that sets Handled to true keeps the exception out of the controller's queue,
        /// so it is not rethrown on the starting thread.
        /// </summary>
        internal void OnExceptionThrown(object sender, ExceptionThrownEventArgs e)
        {
            var evt = this.ExceptionThrown;
            if (evt != null)
            {
                evt(sender, e);
            }
        }
    }
}
