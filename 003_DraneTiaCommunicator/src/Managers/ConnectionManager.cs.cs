namespace DraneTia.Communicator.Managers
{
    using System.Configuration;
    using System.Web.Configuration;
    using System.Web.Hosting;

    using DraneTia.Communicator.Communicators;

    public static class ConnectionManager
    {
        private static string _currentConfiguration;

        /// <summary>
        /// Takes the first section whose declared type implements ICommunicatorSectionHandler. If
        /// none does, the value stays null and the search repeats on the next read.
        /// </summary>
        public static string CurrentConfiguration
        {
            get
            {
                if (_currentConfiguration == null)
                {
                    var configuration = GetConfiguration();
                    foreach (ConfigurationSection section in configuration.Sections)
                    {
                        // Passing false returns null for types that cannot be loaded, so those
                        // sections are skipped instead of throwing.
                        var sectionType = System.Type.GetType(section.SectionInformation.Type, false);
                        if (sectionType != null && typeof(ICommunicatorSectionHandler).IsAssignableFrom(sectionType))
                        {
                            _currentConfiguration = section.SectionInformation.SectionName;
                            break;
                        }
                    }
                }

                return _currentConfiguration;
            }

            set { _currentConfiguration = value; }
        }

        private static Configuration GetConfiguration()
        {
            // Under ASP.NET the site root web configuration is read. Otherwise the per-user
            // roaming and local exe configuration is read.
            if (HostingEnvironment.IsHosted)
            {
                return WebConfigurationManager.OpenWebConfiguration("/");
            }

            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        }
    }
}
