/*
 * Caches one Configuration per assembly, read from the .config file beside the assembly's code
 * base path. OpenAssemblyConfiguration returns the cached entry or loads and stores it, and
 * Refresh drops an entry so the next open rereads the file. Every dictionary access happens under
 * one shared lock.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;


namespace DraneTia.SbrPortal {


	internal static class AssemblyConfigurationManager {

		private static readonly object _assemblyConfigurationsLock = new object();
		private static Dictionary<Assembly, Configuration> _assemblyConfigurations = new Dictionary<Assembly, Configuration>();
		public static Configuration OpenAssemblyConfiguration(Assembly assembly) {
			if (assembly == null) {
				throw new ArgumentNullException(nameof(assembly));
			}

			// obtain specified assembly configuration
			Configuration config;
			lock (_assemblyConfigurationsLock) {
				config = GetCachedConfiguration(assembly);
			}
			if (config == null) {
				// Checks again under the lock, since another thread may have added this assembly
				// after the first check; Add would then throw on the duplicate key.
				lock (_assemblyConfigurationsLock) {
					config = GetCachedConfiguration(assembly);
					if (config == null) {
						config = LoadConfigurationFile(assembly);
						_assemblyConfigurations.Add(assembly, config);
					}
				}
			}

			return config;
		}
		/// <summary>
		/// Removing an assembly that is not cached does nothing.
		/// </summary>
		public static void Refresh(Assembly assembly) {
			lock (_assemblyConfigurationsLock) {
				_assemblyConfigurations.Remove(assembly);
			}
		}
		private static Configuration LoadConfigurationFile(Assembly assembly) {
			var camParentAssemblyPath = new Uri(assembly.CodeBase).LocalPath;
			var camParentAssemblyConfigPath = camParentAssemblyPath + ".config";
			// open configuration on file system
			var fileMap = new ExeConfigurationFileMap {
				ExeConfigFilename = camParentAssemblyConfigPath
			};
			
			return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
			
		}
		private static Configuration GetCachedConfiguration(Assembly assembly) {
			Configuration config;
			if (_assemblyConfigurations.TryGetValue(assembly, out config)) {
				return config;
			}
			else {
				return null;
			}
		}
	}
}
