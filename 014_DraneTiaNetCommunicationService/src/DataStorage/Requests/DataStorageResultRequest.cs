namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
	using System;
	using DraneTia.Communicator.Requests;
	using System.Xml;

	/// <summary>
	/// Used for registering the result of the Data Storage Synchronization
	/// </summary>
	public sealed class DataStorageResultRequest : RequestBase<DataStorageResultResponse>
	{
		private DataStorageResultRequest()
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether [synchronization successful].
		/// </summary>
		/// <value>
		/// <c>true</c> if [synchronization successful]; otherwise, <c>false</c>.
		/// </value>
		public bool SynchronizationSuccessful
		{
			get;
			set;
		}
	
		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>
		/// The name of the user.
		/// </value>
		public string UserName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the error message in case the data synchronization failed.
		/// </summary>
		/// <value>
		/// The error message.
		/// </value>
		public string ErrorMessage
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

			writer.WriteStartElement("DATASTORAGERESULTRQ");
			// XmlConvert writes lowercase "true" or "false" regardless of culture.
			writer.WriteElementString("SUCCESSFUL", XmlConvert.ToString(SynchronizationSuccessful));
			writer.WriteElementString("USERNAME", UserName);
			// ErrorMessage is null on success and UserName may be null; WriteElementString then
			// writes empty elements, so all three elements are always present.
			writer.WriteElementString("ERRORMESSAGE", ErrorMessage);
			writer.WriteEndElement();
		}
	}
}
