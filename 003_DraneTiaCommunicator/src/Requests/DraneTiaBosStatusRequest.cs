using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Retrieves information about the server status.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Bos")]
	public class DraneTiaBosStatusRequest : RequestBase<DraneTiaBosStatusResponse>
	{
		private DraneTiaBosStatusRequest()
		{
			// Marks this as a system-level request; the base class decides what that changes when
			// sending.
			SystemRequest = true;
		}

		/// <summary>
		/// Serializes the derived request to the XmlWriter
		/// </summary>
		/// <param name="writer">The XmlWriter to serialize to.</param>
		protected override void GetRequestBody(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			// The status request carries no parameters, so an empty element is written.
			writer.WriteElementString("EBUSSTATRQ", "");
		}
	}
}
