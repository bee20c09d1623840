using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Indication that a BOS DraneTia Communication timed out.
    /// Extend it with other reasons if when the BOS DraneTia client does not respond within a certain time limit.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeOut")]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public sealed class BOSTimeOutException : BOSResponseException
    {
        /// <summary>
        /// Create a BOSTimeOutException
        /// </summary>
        /// <param name="isRequestDeleted"><see cref="IsRequestDeleted"/></param>
        public BOSTimeOutException(bool isRequestDeleted) : this(string.Empty, isRequestDeleted)
        {
        }

        /// <summary>
        /// Create a BOSTimeOutException
        /// </summary>
        /// <param name="message">message, usually the message from an innerException if you are calling it in a catch statement</param>
        /// <param name="isRequestDeleted"><see cref="IsRequestDeleted"/></param>
        public BOSTimeOutException(string message, bool isRequestDeleted) : this(message, isRequestDeleted, null)
        {
        }

        /// <summary>
        /// Create a BOSTimeOutException
        /// </summary>
        /// <param name="message">message, usually the message from an innerException if you are calling it in a catch statement</param>
        /// <param name="isRequestDeleted"><see cref="IsRequestDeleted"/></param>
        /// <param name="inner">inner exception</param>
        public BOSTimeOutException(string message, bool isRequestDeleted, Exception inner) : base(message, inner)
        {
            // Set only through the constructors. Every public overload requires the flag, so the
            // value always comes from the caller.
            IsRequestDeleted = isRequestDeleted;
        }

        /// <summary>
        /// Create BOSTimeOutException from serialized data.
        /// </summary>
        /// <param name="info">Serializationinfo</param>
        /// <param name="context">StreamingContext for serialization</param>
        private BOSTimeOutException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Indicates if the request was deleted when starting Business OS DraneTia to run this request.
        /// </summary>
        public bool IsRequestDeleted { get; private set; }
    }
}
