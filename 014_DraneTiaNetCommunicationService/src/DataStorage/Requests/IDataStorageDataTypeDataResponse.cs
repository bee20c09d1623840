namespace DraneTia.Net.CommunicationService.DataStorage.Requests
{
	using System.Collections.Generic;

	/// <summary>
	/// Responds with data of type
	/// </summary>
	public interface IDataStorageDataTypeDataResponse
	{
		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <value>
		/// The data.
		/// </value>
		IEnumerable<object> Data { get; }

		/// <summary>
		/// Gets a value indicating whether [has more data].
		/// </summary>
		/// <value>
		///   <c>true</c> if [has more data]; otherwise, <c>false</c>.
		/// </value>
		bool HasMoreData { get; }

		/// <summary>
		/// Gets the last key.
		/// </summary>
		/// <value>
		/// The last key.
		/// </value>
		string LastKey { get; }
	}
}
