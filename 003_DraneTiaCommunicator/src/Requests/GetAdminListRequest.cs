using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Executes a GETADMINLIST XML request and returns a list of available Administrations.
	/// </summary>
	/// <remarks><see cref="SystemRequest">SystemRequest</see> property is also set to true.</remarks>
	public class GetAdminListRequest : RequestBase<GetAdminListResponse>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetAdminListRequest"/> class.
		/// </summary>
		protected GetAdminListRequest()
		{
			SystemRequest = true;
			// Defaults to including archived administrations and to all installations.
			IncludeArchivedAdministrations = true;
			InstallationCode = null;
		}
	
		/// <summary>
		/// Gets or sets the code of the installation to retrieve administrations for, otherwise all installations are retrieved.
		/// </summary>
		public string InstallationCode { get; set; }

		/// <summary>
		/// Gets or sets whether archived administrations are also retrieved.
		/// </summary>
		public bool IncludeArchivedAdministrations { get; set; }

		/// <summary>
		/// Serializes the derived request to the XmlWriter
		/// </summary>
		/// <param name="writer">The XmlWriter to serialize to.</param>
		protected override void GetRequestBody(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			writer.WriteStartElement("GETADMINLISTRQ");

			// Null omits the element, meaning every installation, while an empty string is sent as
			// an empty code.
			if (InstallationCode != null)
				writer.WriteElementString("INST_CODE", InstallationCode);

			// Written as "true" or "false" in XML schema form.
			writer.WriteElementString("GET_ARCHIVED", XmlConvert.ToString(IncludeArchivedAdministrations));
			
			writer.WriteEndElement();
		}
	}
}
