using System.Configuration;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Defines the configuration element for the identity mapping.
    /// </summary>
    internal class IdentityMappingConfigurationElement : DataAccessConfigurationElement
    {
        /// <summary>
        /// An empty or missing class leads Load to fall back to the default providers.
        /// </summary>
        [ConfigurationProperty("class", IsRequired = false)]
        public string Class
        {
            get { return (string)this["class"]; }
            set { this["class"] = value; }
        }
    }
}
