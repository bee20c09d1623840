/*
 * Root configuration section that flattens its nested elements' custom properties and dependencies
 * into its own dictionaries, which DataAccessConfiguration.Load then reads. PostDeserialize walks
 * every child element recursively and prefixes each key with the dotted path of element names. It
 * then adds the cache element's explicitly set attributes under cache-prefixed keys. The
 * IConfiguration overload of Load fills these dictionaries and the SessionFactory element directly
 * through the internal setters instead.
 */
using System.Collections.Generic;
using System.Configuration;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Defines a configuration section for Data Access Component.
    /// </summary>
    public class DataAccessConfigurationSection : ConfigurationSection
    {
        internal Dictionary<string, string> CustomProperties { get; private set; }
        internal Dictionary<string, ConfigurationDependencyElement> Dependencies { get; private set; }

        internal DataAccessConfigurationSection()
        {
            CustomProperties = new Dictionary<string, string>();
            Dependencies = new Dictionary<string, ConfigurationDependencyElement>();
        }

        [ConfigurationProperty("sessionFactory")]
        internal SessionFactoryConfigurationElement SessionFactory
        {
            get { return (SessionFactoryConfigurationElement)this["sessionFactory"]; }
            set { this["sessionFactory"] = value; }
        }

        [ConfigurationProperty("cache")]
        internal CacheConfigurationElement Cache
        {
            get { return (CacheConfigurationElement)this["cache"]; }
            set { this["cache"] = value; }
        }

        protected override void PostDeserialize()
        {
            base.PostDeserialize();

            ProcessElements(ElementInformation.Properties, null);

            // The cache element's attributes are read under the same "cache." keys as its
            // property children, booleans as "true" or "false".
            foreach (PropertyInformation attribute in Cache.ElementInformation.Properties)
            {
                // Only attributes written in the file are copied, so unset defaults never appear,
                // and booleans become lowercase true or false rather than True or False.
                if (attribute.ValueOrigin == PropertyValueOrigin.SetHere)
                    CustomProperties["cache." + attribute.Name] = attribute.Value is bool flag ? (flag ? "true" : "false") : (string)attribute.Value;
            }
        }

        private void ProcessElements(PropertyInformationCollection properties, string rootName)
        {
            foreach (PropertyInformation property in properties)
            {
                DataAccessConfigurationElement element = property.Value as DataAccessConfigurationElement;
                if (element != null)
                {
                    foreach (KeyValuePair<string, string> customProperty in element.CustomProperties)
                    {
                        // Example: a property named dialect inside identityMapping under
                        // sessionFactory becomes sessionFactory.identityMapping.dialect.
                        string key = (rootName == null ? string.Empty : rootName + ".") +
                            property.Name + "." + customProperty.Key;
                        // Add, not the indexer, so a key that is already present throws.
                        CustomProperties.Add(key, customProperty.Value);
                    }

                    foreach (var dependency in element.Dependencies)
                    {
                        string key = (rootName == null ? string.Empty : rootName + ".") +
                            property.Name + "." + dependency.Key;
                        Dependencies.Add(key, dependency.Value);
                    }

                    // The recursion passes the accumulated dotted path down as the new root.
                    ProcessElements(element.ElementInformation.Properties, rootName == null ? property.Name : rootName + "." + property.Name);
                }
            }
        }
    }
}
