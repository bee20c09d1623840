/*
 * Defines the logon status codes, whose names become error text, and the exception the viewer uses
 * for every failure it reports.
 */
using System;
using System.Security;
using System.Runtime.Serialization;

namespace DraneTia.DocumentCenter.Integration.InvoiceViewer
{
	public enum StatusCodes
	{
		Unknown = 0,
		Ok = 1,
		MissingLogonCredentials = 2,
		LogonFailed = 3
	}

	[Serializable]
	public class InvoiceViewerException : Exception
	{
		#region Constructors
		public InvoiceViewerException()
		{
		}

		public InvoiceViewerException(string message)
			: base(message)
		{
		}

		public InvoiceViewerException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Lets the exception be rebuilt from serialized data, as [Serializable] requires.
		/// </summary>
		protected InvoiceViewerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion
	}
}
