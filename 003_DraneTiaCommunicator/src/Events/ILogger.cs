using System;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Events
{
    /// <summary>
    /// Simple error logger interface
    /// </summary>
    internal interface ILogger
    {
        /// <summary>
        /// Perform the actions necessary to log the supplied exception.
        /// </summary>
        /// <param name="ex">Thrown exception.</param>
        void LogError(Exception ex);
    }
}
