namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
	using System.Xml;
	using DraneTia.Communicator.Requests;

	/// <summary>
	/// Contains the response for data storage synchronization result request.
	/// </summary>
	public sealed class DataStorageResultResponse : ResponseBase
	{
		private DataStorageResultResponse()
		{
		}

		/// <summary>
		/// Loads the body.
		/// </summary>
		/// <param name="response">The inner body in the XML document with the response data.</param>
		protected override void LoadBody(XmlNode response)
		{
		}
	}
}
