using System;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Exception that may be thrown when an entity is not allowed to be deleted because other entities are referring to it.
    /// </summary>
	[Serializable]
	public class EntityInUseException : DeletionException
	{
        /// <summary>
        /// Default constructor
        /// </summary>
		public EntityInUseException()
		{
		}

        /// <summary>
        /// Creates a new instance of the exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <overloads>Creates a new instance of the exception</overloads>
		public EntityInUseException(string message)
			: base(message)
		{
		}

        /// <summary>
        /// Creates a new instance of the exception
        /// </summary>
        /// <param name="provider">Format provider</param>
        /// <param name="message">Exception message, can be a format string</param>
        /// <param name="args">Arguments for the format string in message</param>
		public EntityInUseException(IFormatProvider provider, string message, params object[] args)
			: this(string.Format(provider, message, args))
		{
		}

        /// <summary>
        /// Creates a new instance of the exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception</param>
		public EntityInUseException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
