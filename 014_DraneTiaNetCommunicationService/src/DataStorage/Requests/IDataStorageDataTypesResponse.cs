namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
	using System.Collections.Generic;

	/// <summary>
	/// Data type response
	/// </summary>
	public interface IDataStorageDataTypesResponse
	{
		/// <summary>
		/// Gets the data types.
		/// </summary>
		/// <value>
		/// The data types.
		/// </value>
		IEnumerable<string> DataTypes { get; }
	}
}
