using System;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Diagnostics.Log {
	/// <summary>
	/// The interface to implement when making a new log class.
	/// </summary>
	public interface ILog {
		/// <summary>
		/// Writes the log message with specified serverity, message, message details and exceptions.
		/// </summary>
		/// <param name="serverityLevel">Serverity Level</param>
		/// <param name="message">Log message</param>
		/// <param name="messageDetail">Log message details</param>
		/// <param name="categories">List of categories</param>
		/// <param name="exception">Exception to log</param>
		void Log (Level serverityLevel, string message, object messageDetail, List<string> categories, Exception exception);

		/// <summary>
		/// Writes the log message with specified LogEntry object to a destination. Used by Logger.
		/// </summary>
		/// <param name="entry"><code>LogEntry</code> object</param>
		void Log (LogEntry entry);

		/// <summary>
		/// Determines if logging is enabled for specified level or greater.
		/// </summary>
		/// <param name="level">Log level</param>
		/// <returns>true if the <paramref name="level"/> is the same or greater than the current log level.</returns>
		bool IsEnabledForLevel (Level level);
	}
}
