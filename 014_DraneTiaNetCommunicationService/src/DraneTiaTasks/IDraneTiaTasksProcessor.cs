namespace DraneTia.Net.CommunicationService.DraneTiaTasks
{
	/// <summary>
	/// Service interface for DraneTiaMessaging
	/// </summary>
	public interface IDraneTiaTasksProcessor
	{
		/// <summary>
		/// Starts this instance.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops this instance.
		/// </summary>
		void Stop();
	}
}
