using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Indication that the ComCommunicator had an exception, when exchanging data with Business OS. Extend it with other reasons if ...
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BOS")]
    public sealed class BOSComException : BOSException
    {
        /// <summary>
        /// constructor
        /// </summary>
        public BOSComException() 
        {
        }

        /// <summary>
        /// constructor with message parameter
        /// </summary>
        /// <param name="message">the message describing the error</param>
        public BOSComException(string message) : base(message) 
        {
        }

        /// <summary>
        /// constructor with message and inner exception parameter
        /// </summary>
        /// <param name="message">the message describing the error</param>
        /// <param name="innerException">the exception that was the cause of the error</param>
        public BOSComException(string message, Exception innerException) : base(message, innerException) 
        {
        }

        /// <summary>
        /// constructor with Serializationinfo etc parameters
        /// </summary>
        /// <param name="info">Serializationinfo</param>
        /// <param name="context">StreamingContext for serialization</param>
        private BOSComException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
        }
    }
}
