namespace Galbemex.Core.v2.Text {
    /// <summary>
    /// Defines the interface for a class that
    /// are intended to serve as a proxy, i.e.
    /// wrapping and additionally functionality on
    /// another class.
    /// </summary>
    /// <typeparam name="T">The interface implemented by the class to be extended.</typeparam>
	public interface IPropertiesProxy<T> {
        /// <summary>
        /// The object to be proxied.
        /// </summary>
		T Subject { get; set; }
	}
}
