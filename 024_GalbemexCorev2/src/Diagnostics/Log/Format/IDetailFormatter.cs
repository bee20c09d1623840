using System;

namespace Galbemex.Core.v2.Diagnostics.Log.Format {
	/// <summary>
	/// Default is an alias with the same value as Text (0), so the two cannot be told apart at
	/// runtime.
	/// </summary>
	public enum Formatting {
		Text = 0,
		Xml = 1,
		Html = 2,
		Default = Text
	}

	/// <summary>
	/// Provides a uniform way of handling the formatting of the log detail object using the FormattingHelper static.
	/// </summary>
	public interface IDetailFormatter {
		/// <summary>
		/// Returns a formatted representation of the object.
		/// </summary>
		/// <param name="detail">Detail object</param>
		/// <param name="helper">FormattingHelper object to utilize when formatting</param>
		/// <returns>String containing the formatted detail object</returns>
		string DetailToString (object detail, FormattingHelper helper);
	}
}
