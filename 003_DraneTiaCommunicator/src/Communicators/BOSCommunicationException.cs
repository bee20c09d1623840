using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Indication that the BOSCommunicator had an exception, when exchanging data with Business OS. 
    /// Extend it with other reasons if (like FileNotFound if the expected file did not appear).
    /// </summary>
    [Serializable]
    public sealed class BOSCommunicationException : BOSException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public BOSCommunicationException() { }

        /// <summary>
        /// Create BOSCommunicationException with a message
        /// </summary>
        /// <param name="message">message, usually the message from an innerException if you are calling it in a catch statement</param>
        public BOSCommunicationException(string message) : base(message) { }

        /// <summary>
        /// Create BOSCommunicationException with a message and an innerException
        /// </summary>
        /// <param name="message">message, usually the message from an innerException if you are calling it in a catch statement</param>
        /// <param name="innerException">inner exception, extended message contains innerexception+exception</param>
        public BOSCommunicationException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Create BOSCommunicationException from serialized data.
        /// </summary>
        /// <param name="info">Serializationinfo</param>
        /// <param name="context">StreamingContext for serialization</param>
        private BOSCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
