namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception to describe any issues signing XBRL documents.
    /// </summary>
    [Serializable]
    public class XbrlSigningException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XbrlSigningException" /> class.
        /// </summary>
        public XbrlSigningException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XbrlSigningException" /> class.
        /// </summary>
        /// <param name="message">The message of the exception.</param>
        public XbrlSigningException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XbrlSigningException" /> class.
        /// </summary>
        /// <param name="message">The message of the exception.</param>
        /// <param name="inner">The inner exception.</param>
        public XbrlSigningException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XbrlSigningException" /> class.
        /// </summary>
        /// <param name="info">The serialized info of the exception.</param>
        /// <param name="context">The streaming context.</param>
        protected XbrlSigningException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
