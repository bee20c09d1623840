using System;
using System.Collections.Generic;

namespace DraneTia.Communicator.Events
{
    /// <summary>
    /// A logger that logs all exceptions so they can be retrieved for checking by a unit test.  
    /// </summary>
    internal sealed class Logger : ILogger
    {
        /// <summary>
        /// This is a public mutable list, so tests can read or clear it directly. Adding to it is
        /// not synchronized.
        /// </summary>
        public List<Exception> Exceptions = new List<Exception>();

        /// <summary>
        /// Log an exception
        /// </summary>
        /// <param name="ex">the exception</param>
        public void LogError(Exception ex)
        {
            // Exceptions are kept in the order they were logged and are never removed here.
            Exceptions.Add(ex);
        }
    }
}
