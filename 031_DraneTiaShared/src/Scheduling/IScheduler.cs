namespace DraneTia.Shared.Scheduling
{
    using System;

    /// <summary>
    /// Runs tasks at the times supplied by their timers. StopTimeout limits how long Stop waits for
    /// running tasks to finish.
    /// </summary>
    public interface IScheduler : IDisposable
    {
        /// <summary>
        /// Defines timeout for how long to wait for tasks to execute.
        /// </summary>
        TimeSpan StopTimeout { get; set; }

        /// <summary>
        /// Start internal scheduling
        /// </summary>
        void Start();

        /// <summary>
        /// Stop internal scheduling
        /// </summary>
        void Stop();
         
        /// <summary>
        /// Raised when an exception is thrown within timer.
        /// </summary>
        event EventHandler<ExceptionEventArgs> Error;

        /// <summary>
        /// Raised when a task has completed.
        /// </summary>
        event EventHandler TaskCompleted;
    }
}
