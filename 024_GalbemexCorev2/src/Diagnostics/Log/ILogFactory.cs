using System.Xml;

namespace Galbemex.Core.v2.Diagnostics.Log {
	/// <summary>
	/// Specifies methods a <see cref="Logger">logger factory</see> must implement.
	/// </summary>
	public interface ILogFactory {
		/// <summary>
		/// Creates a logger with the given name.
		/// </summary>
		/// <param name="name">Name of logger</param>
		/// <returns>Logger with the given name</returns>
		Galbemex.Core.v2.Diagnostics.Log.Logger CreateLogger (string name);

		/// <summary>
		/// Configure the log factory with xml data.
		/// </summary>
		/// <param name="xmlelement">XmlElement containing configuration data</param>
		void SetLoggerConfiguration (XmlElement xmlelement);

		/// <summary>
		/// Initializes the logger. Called after a configuration has been loaded, when a new logger has been created.
		/// </summary>
		/// <param name="logger">Logger to be initialized</param>
		void InitializeLogger (Galbemex.Core.v2.Diagnostics.Log.Logger logger);
	}
}
