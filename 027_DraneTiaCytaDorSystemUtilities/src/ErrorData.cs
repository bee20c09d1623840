/*
 * Carries an error number, message and full exception text back to callers in place of exceptions.
 * Create maps CryptographicException and derived types to CertificateError and all others to
 * Unknown; the second overload builds an entry from a given number and message with no details.
 */
using System;
using System.Security.Cryptography;

namespace DraneTia.CytaDor.SystemUtilities
{
	public sealed class ErrorData
	{
		public ErrorNumber ErrorNumber { get; private set; }
		public string Message { get; private set; }
		public string Details { get; private set; }

		public static ErrorData Create(Exception ex)
		{
			if (ex == null) throw new ArgumentNullException("ex");
			
			var errorData = new ErrorData();
			if (ex is CryptographicException)
			{
				errorData.ErrorNumber = ErrorNumber.CertificateError;
				errorData.Message = ex.Message;
				errorData.Details = FormatException(ex);
			}
			else
			{
				errorData.ErrorNumber = ErrorNumber.Unknown;
				errorData.Message = ex.Message;
				errorData.Details = FormatException(ex);
			}
			
			return errorData;
		}

		public static ErrorData Create(ErrorNumber errorNumber, string message)
		{
			if (message == null) throw new ArgumentNullException("message");

			var errorData = new ErrorData {ErrorNumber = errorNumber, Message = message};
			
			return errorData;
		}

		/// <summary>
		/// Shared success value with all properties at their defaults; private setters keep outside
		/// code from changing it.
		/// </summary>
		internal static ErrorData NoError = new ErrorData();

		private static string FormatException(Exception ex)
		{
			// Includes the exception type, stack trace and inner exceptions.
			return ex.ToString();
		}
	}
}
