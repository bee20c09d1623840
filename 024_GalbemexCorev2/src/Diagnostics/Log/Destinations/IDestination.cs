namespace Galbemex.Core.v2.Diagnostics.Log.Destinations {
	/// <summary>
	/// This is the interface that destinations need to implement.
	/// </summary>
	public interface IDestination {
		/// <summary>
		/// Writes the LogEntry object
		/// </summary>
		/// <param name="entry">LogEntry</param>
		void DoWrite (LogEntry entry);

		/// <summary>
		/// Gets or sets the name of the destination.
		/// </summary>
		string Name { get; set; }
	}
}
