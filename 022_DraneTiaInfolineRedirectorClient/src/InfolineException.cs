/*
 * Signals every failure that InfolineClient reports, such as an unreachable service, a timeout,
 * refused access or an error status, as one exception type callers can catch.
 */
namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

#pragma warning disable 1591

    /// <summary>
    /// An exception thrown by the infoline client.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design", 
        "CA1032:ImplementStandardExceptionConstructors", 
        Justification = "Does not need to be implemented.")]
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class InfolineException : Exception
    {
        public InfolineException()
        {
        }

        /// <summary>
        /// InfolineClient raises this with a message taken from resources or from the server
        /// response.
        /// </summary>
        public InfolineException(string message)
            : base(message)
        {
        }

        public InfolineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The serialization constructor pairs with [Serializable] and restores the exception from
        /// stored data.
        /// </summary>
        protected InfolineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

#pragma warning restore 1591
}
