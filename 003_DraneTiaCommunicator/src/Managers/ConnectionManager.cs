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
                    foreach (string name in configuration.Sections.Keys)
                    {
                        var section = configuration.Sections[name];
                        // Passing false returns null for types that cannot be loaded, so those
                        // sections are skipped instead of throwing. Mono gives no type name for
                        // the sections it declares itself (skipped too), and hands the section of
                        // an IConfigurationSectionHandler as a DefaultSection without its type
                        // name: there the configuration its handler creates tells.
                        var typeName = section.SectionInformation.Type;
                        var sectionType = string.IsNullOrEmpty(typeName) ? null : System.Type.GetType(typeName, false);
                        if ((sectionType != null && typeof(ICommunicatorSectionHandler).IsAssignableFrom(sectionType)) ||
                            (string.IsNullOrEmpty(typeName) && section is DefaultSection && ConfigurationManager.GetSection(name) is CommunicatorConfigurationBase))
                        {
                            _currentConfiguration = name;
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
            // Under ASP.NET the application's web configuration is read. Otherwise the per-user
            // roaming and local exe configuration is read.
            if (HostingEnvironment.IsHosted)
            {
                return WebConfigurationManager.OpenWebConfiguration(HostingEnvironment.ApplicationVirtualPath);
            }

            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        }
    }
}
