/*
 * Declares configuration nodes that form a named hierarchy, where each node is also a settings
 * store. A node knows its parent, children and provider, and can be updated from another node. The
 * two delegates carry node-added and settings-changed notifications.
 */
using System;

namespace Galbemex.Core.v2.Configuration {
	public delegate void ConfigurationNodeAddedDelegate (IConfigurationProvider src, IConfigurationNode newCfg);
	public delegate void ConfigurationSettingsChangedDelegate (IConfigurationSettings sender);

	public interface IConfigurationNode : IConfigurationSettings {

		IConfigurationNode Parent { get; }
		IConfigurationNode [] Children { get; }
		string [] ChildNames { get; }

		IConfigurationNode GetChild (string relativeName);

		IConfigurationProvider Provider { get; }

		bool UpdateTo (IConfigurationNode node);

		bool IsEmpty { get; }

		[Obsolete ("Use 'this' directly instead")]
		IConfigurationSettings Settings { get; }

		string Name { get; }

		string FullPath { get; }
	}
}
