using System;
using System.Xml;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Holds the data retrieved with <see cref="BusinessDeleteRequest"/>.
	/// </summary>
	public class BusinessDeleteResponse : DataSetResponse
	{
		private BusinessDeleteResponse()
			: base()
		{}

		/// <summary>
		/// Takes the raw response XML and populates all the properties accordingly.
		/// </summary>
		/// <param name="response">The complete response XmlDocument.</param>
		/// <exception cref="ArgumentNullException"><paramref name="response"/> is null</exception>
		protected override void LoadBody(XmlNode response)
		{
			if (response == null)
				throw new ArgumentNullException("response");

			// Only the first EBUSTRNRS is selected; with several delete transactions the later
			// results are not loaded.
			DataSetXml = response.SelectSingleNode("/AVXML/EBUSMSGSRS/EBUSTRNRS");
		}
	}
}
