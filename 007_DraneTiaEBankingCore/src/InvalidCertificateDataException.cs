/*
 * An ArgumentException subtype that adds no state of its own; each constructor only forwards its
 * arguments to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.EBanking.Core
{
    [Serializable()]
    public class InvalidCertificateDataException : ArgumentException
    {
        public InvalidCertificateDataException()
            : base()
        {
        }

        public InvalidCertificateDataException(String message)
            : base(message)
        {
        }

        public InvalidCertificateDataException(String message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Used when a serialized instance is read back; it and the Serializable attribute together
        /// let the exception be rebuilt from SerializationInfo.
        /// </summary>
        protected InvalidCertificateDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
