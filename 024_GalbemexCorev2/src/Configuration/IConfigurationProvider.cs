/*
 * Declares a source of configuration nodes. Callers fetch a node by path, optionally creating it,
 * or take the root, and may register listeners for newly added nodes.
 */
namespace Galbemex.Core.v2.Configuration {
	public interface IConfigurationProvider {

		void AddListener (ConfigurationNodeAddedDelegate del);
		void RemoveListener (ConfigurationNodeAddedDelegate del);

		string Name { get; }

		IConfigurationNode GetConfiguration (string path, bool create);

		IConfigurationNode GetConfiguration (string path);

		Collections.HierarchyPath Naming { get; }

		IConfigurationNode Configuration { get; }

		IConfigurationNode [] AllEntries { get; }

		ConfigurationSource Source {get;}
	}
}
