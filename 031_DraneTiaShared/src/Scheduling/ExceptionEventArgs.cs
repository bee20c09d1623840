using System;

namespace DraneTia.Shared.Scheduling
{
    /// <summary>
    /// Provides data for exceptions encountered during scheduling.
    /// </summary>
    public sealed class ExceptionEventArgs : EventArgs
	{
        /// <summary>
        /// Initializes a new instance of the ExceptionEventArgs class.
        /// </summary>
        /// <param name="ex">The exception encountered by the scheduler.</param>
        public ExceptionEventArgs(Exception ex)
        {
            // Every event carries a non-null exception.
            if (ex == null)
                throw new ArgumentNullException("ex");

            Exception = ex;
        }

	    /// <summary>
	    /// Gets an exception encountered by the scheduler.
	    /// </summary>
	    public Exception Exception { get; private set; }
	}
}
