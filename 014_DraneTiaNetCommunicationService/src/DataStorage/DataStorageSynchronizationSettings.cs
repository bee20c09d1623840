namespace DraneTia.Net.CommunicationService.DataStorage
{
	using System;

	/// <summary>
	/// Contains data to syncronize with data storage.
	/// </summary>
	public sealed class DataStorageSynchronizationSettings
	{
		/// <summary>
		/// Gets or sets the company code.
		/// </summary>
		/// <value>
		/// The company code.
		/// </value>
		public string CompanyCode { get; set; }

		/// <summary>
		/// Gets or sets the synchronize until date.
		/// </summary>
		/// <value>
		/// The synchronize until date.
		/// </value>
		public DateTime DateTo { get; set; }

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>
		/// The name of the user.
		/// </value>
		public string UserName { get; set; }
	}
}
