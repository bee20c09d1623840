using System;
using System.Security.Permissions;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Exception class for handling reporting against object deletion.
    /// </summary>
    [Serializable]
    public class DeletionException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DeletionException()
        {
        }

        /// <summary>
        /// Creates a new instance of the exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <overloads>Creates a new instance of the exception</overloads>
        public DeletionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of the exception
        /// </summary>
        /// <param name="provider">Format provider</param>
        /// <param name="message">Exception message, can be a format string</param>
        /// <param name="args">Arguments for the format string in message</param>
        public DeletionException(IFormatProvider provider, string message, params object[] args)
            : this(string.Format(provider, message, args))
        {
        }

        /// <summary>
        /// Creates a new instance of the exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception</param>
        public DeletionException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
