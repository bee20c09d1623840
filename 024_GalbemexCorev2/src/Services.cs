using System;
using Galbemex.Core.v2.Configuration;
using Galbemex.Core.v2.Diagnostics.Log;

namespace Galbemex.Core.v2
{
    /// <summary>
    /// Class for initializing static dependencies on "Galbemex.Core".
    /// </summary>
    public static class Services
    {
        /// <summary>
        /// Created before the setup delegate runs, so setup code can write into Context.
        /// </summary>
        private static ExecutionContext m_context;

        static Services()
        {
            m_context = new ExecutionContext();
            // Set before the delegate runs, so any ServicesSetup setter called during setup now
            // throws; the configuration must be fixed earlier.
            ServicesSetup.ServicesClassHasBeenUsed = true;
            // An exception thrown by setup surfaces as a TypeInitializationException, and Services
            // is then unusable for the rest of the process.
            ServicesSetup.ServicesSetupDel();
        }
        /// <summary>
        ///     Gets a configuration from the configuration system.
        /// </summary>
        /// <param name="name">
        ///		The name of the section to be returned.
        /// </param>
        /// <returns>
        ///		The configuration that represents the section named <paramref name="name"/>.
        /// </returns>
        /// <exception cref="NotSupportedException">
        ///		There is no configuration provider.
        /// </exception>
        public static IConfigurationNode GetConfiguration(string name)
        {
            IConfigurationNode config = Manager.GetConfiguration(name);
            return config;
        }

        /// <summary>
        ///     Gets the root of the configuration.
        /// </summary>
        /// <returns>
        ///		Returns the root of the configuration.
        /// </returns>
        /// <exception cref="NotSupportedException">
        ///		There is no configuration provider.
        /// </exception>
        public static IConfigurationNode GetConfiguration()
        {
            // An empty section name is taken to mean the root of the configuration.
            IConfigurationNode res = GetConfiguration("");
            return res;
        }

        public static IConfigurationProvider ConfigurationProvider => Manager.Instance;

        /// <summary>
        ///     Gets the default logger.
        /// </summary>
        /// <param name="name">
        ///		The name of the default logger.
        /// </param>
		public static Logger GetLogger(string name)
        {
            Logger log = LogManager.GetLogger(name);
            return log;
        }

        public static ExecutionContext Context => m_context;
    }
}
