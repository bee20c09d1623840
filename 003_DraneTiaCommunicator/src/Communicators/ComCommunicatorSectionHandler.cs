using System;
using System.Xml;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// The SectionHandler is responsible for creating configuration instances from a config file
    /// Every setting in the section can be overridden by a subsequential section 
    /// usefull to define default values and override that per installation.
    /// </summary>
    internal class ComCommunicatorSectionHandler : CommunicatorSectionHandlerBase<ComCommunicatorConfiguration>
    {
        /// <summary>
        /// Function to create a new configuration instance
        /// </summary>
        /// <returns>the new configuration instance</returns>
        protected override ComCommunicatorConfiguration CreateConfiguration()
        {
            return new ComCommunicatorConfiguration();
        }

        /// <summary>
        /// Function to load the appropriate configuration settings
        /// </summary>
        /// <param name="configuration">the configuration to load the settings in</param>
        /// <param name="section">the configuration xml from configsource to load settings from</param>
        protected override void LoadSettings(ComCommunicatorConfiguration configuration, XmlNode section)
        {
            // Checked before calling the base, because the base dereferences the configuration
            // without its own null check.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // Common settings load first, so this handler only adds the COM-specific setting on
            // top of them.
            base.LoadSettings(configuration, section);

            // When this value is set, the communicator always starts the parameterized COM class
            // with a /sys_loc argument, and keeps the value across restarts.
            configuration.SystemTablesLocation = XmlUtility.QueryXPath(section, "SystemTablesLocation", configuration.SystemTablesLocation);
        }
    }
}
