/*
 * Builds the NHibernate configuration from the program's DataAccessConfiguration properties.
 * Initialize resolves the dialect first, so Dialect is already set when the base initialization
 * runs. ConfigureDatabase copies the dialect, provider, optional driver class and the connection
 * string, plus second-level cache settings when they are enabled. A missing required key is
 * reported as a ConfigurationException. SetDialect loads the configured dialect class by name from
 * NHibernate's own assembly and wraps it for mapping.
 */
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper.Mapping;
using DraneTia.Data.DataAccess.Sessions;

using NHibernate.Cfg;
using NHibernate.Dialect;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
    public class NHibernateSessionFactory : NHibernateSessionFactoryBase
	{
		/// <summary>
		/// Null until SetDialect runs during Initialize.
		/// </summary>
		IMappingDialect _dialect;

        public NHibernateSessionFactory(DataAccessConfiguration configuration) : base(configuration)
        {
        }

        protected override IMappingDialect Dialect
        {
            get { return _dialect; }
        }

        protected override void Initialize()
        {
            // The dialect must exist before base.Initialize, which may read the Dialect property.
            SetDialect();
            base.Initialize();
        }

        protected override void ConfigureDatabase(Configuration nhibernateConfig)
        {
            if (nhibernateConfig == null)
                throw new ArgumentNullException("nhibernateConfig");

            try
            {
                nhibernateConfig.SetProperty("dialect", Configuration.Properties["sessionFactory.dialect"]);
                nhibernateConfig.SetProperty("connection.provider", Configuration.Properties["sessionFactory.provider"]);
                // The driver class is optional and is set only when the key is present; the
                // dialect and provider keys are required.
                if (Configuration.Properties.ContainsKey("sessionFactory.driver_class"))
                    nhibernateConfig.SetProperty("connection.driver_class", Configuration.Properties["sessionFactory.driver_class"]);

                // The connection string comes from the dependency container, not from the property
                // list.
                nhibernateConfig.SetProperty("connection.connection_string", Configuration.DependencyContainer.Resolve<IConnectionStringProvider>().GetConnectionString());

                // The comparison is exact and case-sensitive: only the string "true" turns caching
                // on, so "True" leaves it off.
                if (Configuration.Properties.ContainsKey("cache.useSecondLevelCache") && Configuration.Properties["cache.useSecondLevelCache"] == "true")
                {
                    nhibernateConfig.SetProperty("cache.use_second_level_cache", "true");
                    // Once caching is enabled, cache.providerClass and cache.useQueryCache become
                    // required keys.
                    nhibernateConfig.SetProperty("cache.provider_class", Configuration.Properties["cache.providerClass"]);
                    nhibernateConfig.SetProperty("cache.use_query_cache", Configuration.Properties["cache.useQueryCache"]);
                    string identityKey = Configuration.DependencyContainer.Resolve<IDataIdentityProvider>().GetIdentityKey();
                    // A non-empty identity key becomes the cache region prefix, so sessions with
                    // different identity keys use separate cache regions.
                    if (!string.IsNullOrEmpty(identityKey))
                        nhibernateConfig.SetProperty("cache.region_prefix", identityKey);
                }
            }
            catch (KeyNotFoundException ex)
            {
                // The original exception is kept as the inner exception, and its message is
                // appended to the text.
                throw new ConfigurationException("The configuration is invalid\n" + ex.Message, ex);
            }
        }

        void SetDialect()
        {
            // This lookup is outside the wrapping catch in ConfigureDatabase, so a missing dialect
            // key is not turned into a ConfigurationException.
            string dialectName = Configuration.Properties["sessionFactory.dialect"];
            // The name must be a full type name from NHibernate's own assembly. With throwOnError
            // false, GetType returns null for an unknown name, which the next check turns into a
            // TypeLoadException.
            Type dialectType = Assembly.GetAssembly(typeof(Dialect)).GetType(dialectName, false);
            if (dialectType == null)
                throw new TypeLoadException(string.Format("Could not load type '{0}' that is defined in the property 'sessionFactory.dialect'.", dialectName));

            Dialect nhDialect = (Dialect) Activator.CreateInstance(dialectType);
            // The NHibernate dialect instance is wrapped by MappingDialectBase.Create, and the
            // result is what the Dialect property returns.
            _dialect = MappingDialectBase.Create(nhDialect);
		}
	}
}
