namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
	using DraneTia.Communicator.Requests;
	using System;
	using System.Xml;

	/// <summary>
	/// Get data types request
	/// </summary>
	public sealed class DataStorageDataTypesRequest : RequestBase<DataStorageDataTypesResponse>
	{
		private DataStorageDataTypesRequest()
		{
		}

		/// <summary>
		/// Gets the request body after which the XML document is ready to be sent to DraneTia.
		/// </summary>
		/// <param name="writer">The XML body currently being written.</param>
		protected override void GetRequestBody(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// Empty element, since the request carries no parameters.
			writer.WriteStartElement("DATASTORAGEDATATYPESRQ");
			writer.WriteEndElement();
		}
	}
}
