/*
 * Exposes the cache element's three optional attributes as typed configuration properties. It
 * derives from DataAccessConfigurationElement, so nested property and dependency children are
 * collected too, and the section copies any attribute set here into its cache-prefixed custom
 * properties.
 */
using System.Configuration;

namespace DraneTia.Data.DataAccess.Cfg
{
    internal class CacheConfigurationElement : DataAccessConfigurationElement
    {
        [ConfigurationProperty("useSecondLevelCache", IsRequired = false)]
        public bool UseSecondLevelCache
        {
            get { return (bool)this["useSecondLevelCache"]; }
            set { this["useSecondLevelCache"] = value; }
        }

        [ConfigurationProperty("providerClass", IsRequired = false)]
        public string ProviderClass
        {
            get { return (string)this["providerClass"]; }
            set { this["providerClass"] = value; }
        }

        [ConfigurationProperty("useQueryCache", IsRequired = false)]
        public bool UseQueryCache
        {
            get { return (bool)this["useQueryCache"]; }
            set { this["useQueryCache"] = value; }
        }
    }
}
