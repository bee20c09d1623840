using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// A response is a state in some way. This exception is a response exception. 
    /// Maybe it really is an exception, maybe it is something different.
    /// </summary>
    [Serializable]
    public class BOSResponseException : BOSException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public BOSResponseException() { }

        /// <summary>
        /// Create BOSResponseException with a message
        /// </summary>
        /// <param name="message">message, usually the message from an innerException if you are calling it in a catch statement</param>
        public BOSResponseException(string message) : base(message) { }

        /// <summary>
        /// Create BOSResponseException with a message and an innerException
        /// </summary>
        /// <param name="message">message, usually the message from an innerException if you are calling it in a catch statement</param>
        /// <param name="inner">inner exception</param>
        public BOSResponseException(string message, Exception inner) : base(message, inner) { }

		/// <summary>
        /// Create BOSResponseException from serialized data.
        /// </summary>
        /// <param name="info">Serializationinfo</param>
        /// <param name="context">StreamingContext for serialization</param>
        protected BOSResponseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
