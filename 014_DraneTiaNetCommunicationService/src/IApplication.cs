namespace DraneTia.Net.CommunicationService
{
	using System;

	/// <summary>
	/// Interface for the communication service application.
	/// </summary>
	public interface IApplication : IDisposable
	{
		/// <summary>
		/// Activates the client.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		void ActivateClient(Guid clientId);

		/// <summary>
		/// Determines whether the client is activated.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		void IsClientActive(Guid clientId);

		/// <summary>
		/// Activates the client on Web.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		void ActivateClientWeb(Guid clientId);

		/// <summary>
		/// Determines whether the client is activated on Web.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		void IsClientActiveWeb(Guid clientId);

		/// <summary>
		/// Starts the application.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops the application.
		/// </summary>
		void Stop();

		/// <summary>
		/// Tests the BOS configuration.
		/// </summary>
		void TestBosConfiguration();
	}
}
