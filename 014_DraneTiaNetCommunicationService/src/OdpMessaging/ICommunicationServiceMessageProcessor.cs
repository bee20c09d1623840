namespace DraneTia.Net.CommunicationService.OdpMessaging
{
	using System.Messaging;
	using DraneTia.Shared.Logging;

	/// <summary>
	/// Service interface for OdpMessaging
	/// </summary>
	public interface ICommunicationServiceMessageProcessor
	{
		/// <summary>
		/// Gets a value indicating whether this instance is open.
		/// </summary>
		/// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
		bool IsOpen { get; }

		/// <summary>
		/// Checks the queue exist.
		/// </summary>
		bool CheckQueueExist();

		/// <summary>
		/// Creates the queue.
		/// </summary>
		void CreateQueue();

		/// <summary>
		/// Sets the listeners.
		/// </summary>
		/// <param name="count">The count.</param>
		void SetListeners(int count);

		/// <summary>
		/// Opens this instance.
		/// </summary>
		void Open();

		/// <summary>
		/// Closes this instance.
		/// </summary>
		void Close();
	}
}
