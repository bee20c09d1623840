/*
 * Exception that TagSet.GetTag throws when no tag has the requested name; TryGetTag catches it and
 * returns false instead.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.CytaDor.Controls.Utility
{
	[Serializable]
	public class TagNotFoundException : Exception
	{
		public TagNotFoundException()
			: base()
		{
		}

		public TagNotFoundException(string message)
			: base(message)
		{
		}

		public TagNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Supports deserializing the exception.
		/// </summary>
		protected TagNotFoundException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
