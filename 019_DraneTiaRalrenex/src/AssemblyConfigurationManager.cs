using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// Caches one Configuration per assembly, read from the ".config" file next to that assembly's
    /// binary.
    /// </summary>
    static class AssemblyConfigurationManager
    {
        private static readonly object _assemblyConfigurationsLock = new object();
        private static Dictionary<Assembly, Configuration> _assemblyConfigurations = new Dictionary<Assembly, Configuration>();

        public static Configuration OpenAssemblyConfiguration(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            // Attempt to retrieve the configuration file from cache.
            var configuration = GetCachedConfiguration(assembly);

            // If we didn't find a configuration file in cache,
            // we need to read it from file.
            if (configuration == null)
            {
                lock (_assemblyConfigurationsLock)
                {
                    // Attempt to retrieve the configuration file from cache.
                    configuration = GetCachedConfiguration(assembly);

                    // If we didn't find a configuration file in cache,
                    // we need to read it from file.
                    if (configuration == null)
                    {
                        // The second lookup under the lock stops two threads that both missed the
                        // cache from loading the same file twice, which would make Add throw on a
                        // duplicate key.
                        configuration = LoadConfigurationFile(assembly);

                        // Cache the create configuration file.
                        _assemblyConfigurations.Add(assembly, configuration);
                    }
                }
            }

            // Return the configuration file
            // that has been read, or retrieved from cache.
            return configuration;
        }

        public static void Refresh(Assembly assembly)
        {
            lock (_assemblyConfigurationsLock)
            {
                // Removing an assembly that is not cached does nothing. The next
                // OpenAssemblyConfiguration call then reads the file again.
                _assemblyConfigurations.Remove(assembly);
            }
        }

        private static Configuration LoadConfigurationFile(Assembly assembly)
        {
            string configFilePath = new Uri(assembly.CodeBase).LocalPath + ".config";

            // ConfigurationUserLevel.None opens the mapped file without any per-user settings
            // layered over it.
            return ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap
                {
                    ExeConfigFilename = configFilePath
                }
                , ConfigurationUserLevel.None);
        }

        private static Configuration GetCachedConfiguration(Assembly assembly)
        {
            // Attempt to retrieve the configuration file from cache.
            Configuration configuration;
            if (_assemblyConfigurations.TryGetValue(assembly, out configuration) == true)
            {
                return configuration;
            }
            return null;
        }
    }
}
