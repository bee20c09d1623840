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
    public sealed class BOSFileException : BOSException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public BOSFileException() { }

        /// <summary>
        /// constructor with message parameter
        /// </summary>
        /// <param name="message">the message describing the error</param>
        public BOSFileException(string message) : base(message) { }

        /// <summary>
        /// constructor with message and inner exception parameter
        /// </summary>
        /// <param name="message">the message describing the error</param>
        /// <param name="innerException">the exception that was the cause of the error</param>
        public BOSFileException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// constructor with Serializationinfo etc parameters
		/// </summary>
		/// <param name="info">Serializationinfo</param>
		/// <param name="context">StreamingContext for serialization</param>
        private BOSFileException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
