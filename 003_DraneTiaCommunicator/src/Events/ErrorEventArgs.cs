/*
 * Event data that carries the exception behind a failure; unlike the stream-based event data, its
 * Exception stays publicly settable.
 */
namespace DraneTia.Communicator.Events
{
    using System;
    using System.IO;

    public sealed class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception ex)
        {
            Exception = ex;
        }

        public Exception Exception
        {
            get;
            set;
        }
    }
}
