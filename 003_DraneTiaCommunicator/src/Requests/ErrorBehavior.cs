using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Requests
{
    /// <summary>Error behaviors to control exception and error handling in import and export requests.</summary>
    public enum ErrorBehavior
    {
        /// <summary>Default value -- an exception is thrown if the command return itself signaled and error.</summary>
        ExceptionOnError,

        /// <summary>An exception is thrown only if the BOS program has a critical failure.</summary>
        ExceptionOnProgramFailure,

        /// <summary>Always returns a response, even if there is an error condition in addition to the data.</summary>
        ReturnErrors
    }
}
