using System;
using System.IO;
using System.Xml;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// The SectionHandler is responsible for creating configuration instances from a config file
    /// Every setting in the section can be overridden by a subsequential section, usefull to define default values and override that per installation.
    /// </summary>
    internal class FileCommunicatorSectionHandler : CommunicatorSectionHandlerBase<FileCommunicatorConfiguration>
    {
        /// <summary>
        /// Function to create a new configuration instance
        /// </summary>
        /// <returns>the new configuration instance</returns>
        protected override FileCommunicatorConfiguration CreateConfiguration()
        {
            return new FileCommunicatorConfiguration();
        }

        /// <summary>
        /// Function to load the appropriate configuration settings
        /// </summary>
        /// <param name="configuration">the configuration to load the settings in</param>
        /// <param name="section">the configuration xml from configsource to load settings from</param>
        protected override void LoadSettings(FileCommunicatorConfiguration configuration, XmlNode section)
        {
            // Checked first, because ScriptPath is read from the configuration below.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            base.LoadSettings(configuration, section);

            configuration.ScriptPath = XmlUtility.QueryXPath(section, "ScriptPath", configuration.ScriptPath);
            // The default is ScriptPath\events. ScriptPath must already be set, because
            // Path.Combine throws on a null path. Like the other settings, an existing EventPath
            // is kept as the fallback.
            configuration.EventPath = XmlUtility.QueryXPath(section, "EventPath", configuration.EventPath ?? Path.Combine(configuration.ScriptPath, "events"));
            configuration.EventFileMask = XmlUtility.QueryXPath(section, "EventFileMask", configuration.EventFileMask);
            // The element is named TimeOut, not Timeout. The value is in milliseconds.
            configuration.Timeout = XmlUtility.QueryXPath(section, "TimeOut", configuration.Timeout);
            configuration.DeleteResponse = XmlUtility.QueryXPath(section, "DeleteResponse", configuration.DeleteResponse);
        }
    }
}
