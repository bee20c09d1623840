namespace Galbemex.Core.v2.Text {
	/// <summary>
	/// Defines the read/write interface of an object
	/// that allows lookup of named string values.
	/// </summary>
	/// <remarks>
	/// An object that implements this interface may effectively
	/// alias arbitrary name,value pairs to string name/value pairs.
	/// </remarks>
	public interface IStringSettings : IStringLookup {
		/// <summary>
		/// Returns a bool, so an implementation can refuse a write.
		/// </summary>
		bool SetString (string name, string value);
	}
}
