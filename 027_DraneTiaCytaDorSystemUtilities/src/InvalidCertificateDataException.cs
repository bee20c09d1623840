/*
 * Exception for missing or unparseable certificate data; deriving from ArgumentException lets
 * callers catch it as bad input, and the protected constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.CytaDor.SystemUtilities
{
	[Serializable]
	public class InvalidCertificateDataException : ArgumentException
	{
		public InvalidCertificateDataException()
		{
		}

		public InvalidCertificateDataException(string message) : base(message)
		{
		}

		public InvalidCertificateDataException(string message, Exception inner) : base(message, inner)
		{
		}

		protected InvalidCertificateDataException(
			SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}
	}
}
