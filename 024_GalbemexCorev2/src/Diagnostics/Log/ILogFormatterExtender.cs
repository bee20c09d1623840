using System;

namespace Galbemex.Core.v2.Diagnostics.Log {
	/// <summary>
	/// Specifies a method for adding extra formatting capabilities to a formatter.
	/// </summary>
	public interface ILogFormatterExtender {
		/// <summary>
		/// Updates the format wrapper
		/// </summary>
		/// <param name="keyword">Format keyword</param>
		/// <param name="entry">LogEntry</param>
		/// <param name="helper">The Format.FormattingHelper object</param>
		/// <returns>String to include in format</returns>
		string KeywordToString (string keyword, LogEntry entry, Format.FormattingHelper helper);
	}
}
