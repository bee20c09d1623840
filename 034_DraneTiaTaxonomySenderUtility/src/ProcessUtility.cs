namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Reflection;
    using System.Security.Policy;

    /// <summary>
    /// Utility class to perform process/assembly related functions.
    /// </summary>
    public static class ProcessUtility
    {
        /// <summary>
        /// Executes the specified object in a separate, isolated process.
        /// </summary>
        /// <typeparam name="T">The type of object to be invoked as out-of-process.</typeparam>
        /// <param name="assemblyFilePath">The assembly file path of the object being invoked as out-of-process.</param>
        /// <param name="typeName">The type name of the class being invoked as out-of-process.</param>
        /// <returns></returns>
        public static T ExecuteAsOutOfProcess<T>(string assemblyFilePath, string typeName) where T : class
        {
            // A handler is added on every call and never removed, so repeated calls attach the
            // same handler again each time.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            var domainSetup = new AppDomainSetup();
            // The child domain reads its configuration from the assembly's path plus ".config",
            // for example "Sender.dll.config", not from the host's configuration file.
            domainSetup.ConfigurationFile = assemblyFilePath + ".config";
            // The child domain probes for dependencies in the host's base directory, not in the
            // folder that holds assemblyFilePath.
            domainSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            // Each call creates a new domain that is never unloaded here. It stays alive for as
            // long as the process runs.
            AppDomain appDomain = AppDomain.CreateDomain("HELLO", null, domainSetup);
            var proxy = appDomain.CreateInstanceFromAndUnwrap(assemblyFilePath, typeName);
            // T must be an interface or a MarshalByRefObject type for the unwrapped proxy to cast.
            // Otherwise the result is null.
            return proxy as T;
        }

        /// <summary>
        /// Handles the AssemblyResolve event of the CurrentDomain control. This has
        /// been added to fix duplicate assembly issues with similar strong-named assemblies.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="System.ResolveEventArgs" /> instance containing the event data.</param>
        /// <returns></returns>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            foreach (Assembly currentAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Only an exact full-name match counts, including version, culture and public key
                // token. In that case the assembly already loaded in the host domain is reused
                // instead of loading a second copy.
                if (currentAssembly.FullName == args.Name)
                {
                    return currentAssembly;
                }
            }

            return null;
        }
    }
}
