namespace Galbemex.Core.v2.Text {
	/// <summary>
	/// Defines the read-only interface of an object
	/// that allows lookup of named string values.
	/// </summary>
	public interface IStringLookup {   
		/// <summary>
		/// Names lists the names that can be passed to GetString.
		/// </summary>
		string GetString (string name);
		string[] Names { get; }
	}
}
