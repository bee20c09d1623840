namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
	using System;
	using System.Globalization;
	using System.Xml;
	using DraneTia.Communicator.Requests;

	/// <summary>
	/// Gets data of data type request
	/// </summary>
	public sealed class DataStorageDataTypeDataRequest : RequestBase<DataStorageDataTypeDataResponse>
	{
		/// <summary>
		/// Private: instances are built only through RequestFactory.Instance.CreateRequest.
		/// </summary>
		private DataStorageDataTypeDataRequest()
		{
		}

		/// <summary>
		/// Gets or sets the type of the data.
		/// </summary>
		/// <value>
		/// The type of the data.
		/// </value>
		public string DataType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the last key.
		/// </summary>
		/// <value>
		/// The last key.
		/// </value>
		public string LastKey
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the upload rows before this date.
		/// </summary>
		/// <value>
		/// The date to.
		/// </value>
		public DateTime DateTo
		{
			get;
			set;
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

			writer.WriteStartElement("DATASTORAGEDATATYPEDATARQ");
			writer.WriteElementString("DATATYPE", DataType);
			// LastKey is null on the first page; WriteElementString then writes an empty LASTKEY
			// element.
			writer.WriteElementString("LASTKEY", LastKey);
			// Uses the round-trip "o" format with the invariant culture, so the text does not
			// depend on the server culture and reflects the date's Kind.
			writer.WriteElementString("DATETO", DateTo.ToString("o", CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}
	}
}
