namespace DraneTia.Net.CommunicationService.DataStorage
{
	/// <summary>
	/// Holds data from Odp errors.
	/// </summary>
	public class OdpErrorData
	{
		/// <summary>
		/// Gets or sets the Odp Error code.
		/// </summary>
		/// <value>
		/// The odp error code.
		/// </value>
		public string OdpErrorCode { get; set; }

		/// <summary>
		/// Gets or sets the Odp exception name.
		/// </summary>
		/// <value>
		/// The name of the Odp exception.
		/// </value>
		public string OdpExceptionName { get; set; }

		/// <summary>
		/// Gets or sets the detailed message.
		/// </summary>
		/// <value>
		/// The detailed message.
		/// </value>
		public string DetailedMessage { get; set; }

		/// <summary>
		/// Gets or sets the more details URL.
		/// </summary>
		/// <value>
		/// The more details URL.
		/// </value>
		public string MoreDetailsUrl { get; set; }
	}
}
