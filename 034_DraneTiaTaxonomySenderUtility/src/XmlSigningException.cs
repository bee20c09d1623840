namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception to describe the inability to sign an XML document.
    /// </summary>
    [Serializable]
    public class XmlSigningException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSigningException" /> class.
        /// </summary>
        public XmlSigningException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSigningException" /> class.
        /// </summary>
        /// <param name="message">The message of the exception.</param>
        public XmlSigningException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSigningException" /> class.
        /// </summary>
        /// <param name="message">The message of the exception.</param>
        /// <param name="inner">The inner exception.</param>
        public XmlSigningException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSigningException" /> class.
        /// </summary>
        /// <param name="info">The serialized info of the exception.</param>
        /// <param name="context">The streaming context.</param>
        protected XmlSigningException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
