/*
 * A sealed, serializable exception type that adds no state and forwards each constructor to
 * Exception.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Shared.Com
{
	[Serializable]
	public sealed class LateBoundException : Exception
	{
		public LateBoundException()
		{
		}
		public LateBoundException(string message)
			: base(message)
		{
		}
		public LateBoundException(string message, Exception inner)
			: base(message, inner)
		{
		}
        /// <summary>
        /// Rebuilds the exception when it is deserialized; it can be private because the class is
        /// sealed.
        /// </summary>
        private LateBoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
