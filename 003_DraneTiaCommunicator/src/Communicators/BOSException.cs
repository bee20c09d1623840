using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Base exception for exceptions thrown by this project
    /// </summary>
    [Serializable]
    public class BOSException : Exception
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public BOSException() { }
        
        /// <summary>
        /// constructor with message parameter
        /// </summary>
        /// <param name="message">the message describing the error</param>
        public BOSException(string message) : base(message) { }

        /// <summary>
        /// constructor with message and inner exception parameter
        /// </summary>
        /// <param name="message">the message describing the error</param>
        /// <param name="inner">the exception that was the cause of the error</param>
        public BOSException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// constructor with Serializationinfo etc parameters
        /// </summary>
        /// <param name="info">Serializationinfo</param>
        /// <param name="context">StreamingContext for serialization</param>
        protected BOSException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
