using System.Collections.Generic;

namespace Galbemex.Core.v2.Configuration {
	public interface IConfigurationSettings : ISettings {
		void AddListener (ConfigurationSettingsChangedDelegate del);
		void RemoveListener (ConfigurationSettingsChangedDelegate del);

		IEnumerable<ConfigurationSettingsEntry> Entries { get; }
		int Count { get; }

		/// <summary>
		/// Replaces current values with newValues; the bool reports success.
		/// </summary>
		bool UpdateTo (IConfigurationSettings newValues);

        // http://msdn.microsoft.com/en-us/library/0b87ha7c(VS.100).aspx says
        // properties must not have side effects, so we provide a separate method
        bool Clear();

		/// <summary>
		/// Settable flag kept apart from the change listeners registered above.
		/// </summary>
		bool Silent { get; set; }
	}
}
