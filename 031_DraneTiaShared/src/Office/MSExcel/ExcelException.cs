/*
 * Exception raised by ExcelDocument for Excel failures, usually carrying the underlying error as
 * its inner exception; the protected constructor lets it be deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Shared.Office.MSExcel
{
	[Serializable]
	public class ExcelException : System.Exception
	{
		public ExcelException()
			: base()
		{ }

		public ExcelException(string message)
			: base(message)
		{ }

		public ExcelException(string message, System.Exception inner)
			: base(message, inner)
		{ }

		protected ExcelException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }
	}
}
