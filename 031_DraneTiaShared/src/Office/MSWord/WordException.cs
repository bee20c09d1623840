using System;
using System.Runtime.Serialization;

namespace DraneTia.Shared.Office.MSWord
{
    /// <summary>
    /// MS Word Exception
    /// </summary>
    [Serializable]
    public sealed class WordException :
        Exception
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public WordException()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
        public WordException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="inner">Inner exception</param>
        public WordException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor for serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        private WordException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors
    }
}
