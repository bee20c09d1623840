/*
 * Describes the sessionFactory element: type names for the session factory, entity list, validator
 * and entity factory, plus an optional nested identityMapping element. Load resolves each
 * non-empty name with Type.GetType and throws on failure, wrapping the error in a
 * ConfigurationException.
 */
using System.Configuration;
using NHibernate;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.Sessions;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Defines the sessionfactory, identity mapping and custom properties to configure 
    /// a session factory.
    /// </summary>
    internal class SessionFactoryConfigurationElement : DataAccessConfigurationElement
    {
        /// <summary>
        /// Load passes this to Type.GetType unconditionally, so it must always resolve.
        /// </summary>
        [ConfigurationProperty("class", IsRequired = true)]
        public string Class
        {
            get { return (string)this["class"]; }
            set { this["class"] = value; }
        }

        [ConfigurationProperty("entityList", IsRequired = false)]
        public string EntityList
        {
            get { return (string)this["entityList"]; }
            set { this["entityList"] = value; }
        }

        [ConfigurationProperty("entityValidator", IsRequired = false)]
        public string EntityValidator
        {
            get { return (string)this["entityValidator"]; }
            set { this["entityValidator"] = value; }
        }

        [ConfigurationProperty("entityFactory", IsRequired = false)]
        public string EntityFactory
        {
            get { return (string)this["entityFactory"]; }
            set { this["entityFactory"] = value; }
        }
        /// <summary>
        /// The identity class is resolved without throwing, so an unknown name yields null and Load
        /// falls back to the null providers.
        /// </summary>
        [ConfigurationProperty("identityMapping", IsRequired=false)]
        public IdentityMappingConfigurationElement IdentityMapping
        {
            get { return (IdentityMappingConfigurationElement)this["identityMapping"]; }
            set { this["identityMapping"] = value; }
        }
    }
}
