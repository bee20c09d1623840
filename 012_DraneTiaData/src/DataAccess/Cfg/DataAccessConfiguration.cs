using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using DraneTia.Shared.Utility.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Configuration for DataAccess.
    /// </summary>
    public class DataAccessConfiguration : IDisposable, IDataAccessConfiguration
    {
        #region Nested declarations

        /// <summary>
        /// Controls what happens when a configured provider type does not implement the requested
        /// interface.
        /// </summary>
        private enum ProviderMatchBehavior
        {
            /// <summary>
            /// A mismatch throws an ArgumentException.
            /// </summary>
            ShouldMatch,
            /// <summary>
            /// A mismatch quietly falls back to the default type.
            /// </summary>
            DefaultOnMismatch
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set only at the end of Configure; after that every Select and Register method throws.
        /// </summary>
        private bool _configured;
        private IEntityManager _entityManager;
        private IScriptExecuter _scriptExecuter;
        private Type _sessionFactoryType;
        private Type _dataIdentityProviderType;
        private Type _tableNamePrefixProviderType;
        private Type _connectionStringProviderType;
        private Type _databaseNameProviderType;
        private Type _entityListType;
        private Type _entityValidatorType;
        private Type _entityFactoryType;

        private List<ConfigurationDependency> _dependencies;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dictionary of configuration properties based on the session factory type.
        /// </summary>
        /// <value>Dictionary containing the configuration properties.</value>
        public Dictionary<string, string> Properties { get; private set; }

        /// <summary>
        /// Gets the dependency container.
        /// </summary>
        /// <value>The dependency container.</value>
        public DependencyContainer DependencyContainer { get; private set; }


        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAccessConfiguration"/> class.
        /// </summary>
        public DataAccessConfiguration(IEntityManager entityManager)
        {
            // The entity manager is stored and later registered as a container instance, so it
            // must not be null.
            if (entityManager == null)
                throw new ArgumentNullException(nameof(entityManager));

            _entityManager = entityManager;

            DependencyContainer = new DependencyContainer();
            _dependencies = new List<ConfigurationDependency>();
            Properties = new Dictionary<string, string>();
            // Defaults for the entity list and validator; the session factory and entity factory
            // have no default and must be selected before Configure.
            _entityListType = typeof(EntityList);
            _entityValidatorType = typeof(EntityValidator);
            _scriptExecuter = new StatelessSessionScriptExecuter();
        }

        /// <summary>
        /// Loads the specified configuration.
        /// </summary>
        /// <param name="entityManager">The entity manager.</param>
        /// <param name="sectionName">The name of the DataAccess section found in the application's .Config file.</param>
        /// <returns></returns>
        /// <exception cref="ConfigurationException"></exception>
        /// <block subset="none" type="note">
        /// Use the overload that accepts an IConfiguration instead.
        /// </block>
        [Obsolete("Use the overload that accepts an IConfiguration instead.")]
        public static DataAccessConfiguration Load(IEntityManager entityManager, string sectionName)
        {
            DataAccessConfigurationSection config = ConfigurationManager.GetSection(sectionName) as DataAccessConfigurationSection;
            return Load(entityManager, config);
        }

        /// <summary>
        /// Loads the specified entity manager.
        /// </summary>
        /// <param name="entityManager">The entity manager.</param>
        /// <param name="configurationSection">The configuration section.</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public static DataAccessConfiguration Load(IEntityManager entityManager, IConfiguration configurationSection)
        {
            // Walk the configuration section in order to populate the equivalent 'old' configuration section from .Net 3.5
            var Config = new DataAccessConfigurationSection();

            // Only sessionFactory, its identityMapping, its dependencies and its properties
            // children are read here, and the values under cache.
            var SessionFactorySection = configurationSection.GetSection("sessionFactory");
            Config.SessionFactory = new SessionFactoryConfigurationElement
            {
                Class = configurationSection.GetSection("sessionFactory")["class"],
                EntityList = configurationSection.GetSection("sessionFactory")["entityList"],
                EntityFactory = configurationSection.GetSection("sessionFactory")["entityFactory"],
                EntityValidator = configurationSection.GetSection("sessionFactory")["entityValidator"]
            };

            var IdentitySection = SessionFactorySection.GetSection("identityMapping");
            // A missing class value means no identity mapping, which later selects the null
            // providers.
            if (IdentitySection == null || IdentitySection["class"] == null)
            {
                Config.SessionFactory.IdentityMapping = null;
            }
            else
            {

                Config.SessionFactory.IdentityMapping = new IdentityMappingConfigurationElement
                {
                    Class = IdentitySection["class"]
                };
            }

            var DependencySections = SessionFactorySection.GetSection("dependencies");
            // Dependencies are keyed by their name child; Dictionary.Add throws on a missing or
            // duplicate name.
            foreach (var DependencySection in DependencySections.GetChildren())
            {
                Config.Dependencies.Add(DependencySection["name"], new ConfigurationDependencyElement
                {
                    Service = DependencySection["service"],
                    ImplementingClass = DependencySection["implementingType"]
                });
            }

            var PropertySections = SessionFactorySection.GetSection("properties");
            foreach (var PropertySection in PropertySections.GetChildren())
            {
                // Keys are prefixed with the section key. For example, child "dialect" under
                // "sessionFactory" becomes "sessionFactory.dialect".
                Config.CustomProperties.Add($"{SessionFactorySection.Key}.{PropertySection.Key}", PropertySection.Value);
            }

            // The cache values go under the keys that the section's cache element gives them,
            // for example "cache.useSecondLevelCache".
            var CacheSection = configurationSection.GetSection("cache");
            foreach (var CacheValue in CacheSection.GetChildren())
            {
                if (CacheValue.Value != null)
                    Config.CustomProperties[$"{CacheSection.Key}.{CacheValue.Key}"] = CacheValue.Value;
            }

            return Load(entityManager, Config);
        }

        /// <summary>
        /// Loads the specified entity manager.
        /// </summary>
        /// <param name="entityManager">The entity manager.</param>
        /// <param name="configurationSection">The configuration section.</param>
        /// <returns></returns>
        public static DataAccessConfiguration Load(IEntityManager entityManager, DataAccessConfigurationSection configurationSection)
        {
            if (entityManager == null)
                throw new ArgumentNullException(nameof(entityManager));
            if (configurationSection == null)
                throw new ArgumentNullException(nameof(configurationSection));

            // The outer catch turns every failure, including the ones rethrown by the inner catch,
            // into a ConfigurationException that keeps the original message.
            try
            {
                DataAccessConfiguration configuration = new DataAccessConfiguration(entityManager);
                try
                {
                    // A true throwOnError makes an unknown type name fail loudly instead of
                    // returning null.
                    configuration.SelectSessionFactory( Type.GetType(configurationSection.SessionFactory.Class,true) );
                    // Empty optional type names keep the defaults set by the constructor.
                    if (!String.IsNullOrEmpty(configurationSection.SessionFactory.EntityList))
                        configuration.SelectEntityList(Type.GetType(configurationSection.SessionFactory.EntityList, true));
                    if (!String.IsNullOrEmpty(configurationSection.SessionFactory.EntityValidator))
                        configuration.SelectEntityValidator(Type.GetType(configurationSection.SessionFactory.EntityValidator, true));
                    if (!String.IsNullOrEmpty(configurationSection.SessionFactory.EntityFactory))
                        configuration.SelectEntityFactory(Type.GetType( configurationSection.SessionFactory.EntityFactory, true));
                    
                    // Unlike the other type names, an unresolvable identity mapping class returns
                    // null here, which selects the default providers.
                    if (configurationSection.SessionFactory.IdentityMapping == null)
                        configuration.SelectDataIdentityMapping(null);
                    else
                        configuration.SelectDataIdentityMapping(Type.GetType(configurationSection.SessionFactory.IdentityMapping.Class, false));
                    
                    // The section's dictionary is used as it is, not copied.
                    configuration.Properties = configurationSection.CustomProperties;

                    foreach (ConfigurationDependencyElement dependency in configurationSection.Dependencies.Values)
                    {
                        // A dependency without a service is registered under its own implementing
                        // type.
                        if (dependency.Service == null)
                            configuration.RegisterDependency(Type.GetType(dependency.ImplementingClass, true));
                        else
                            configuration.RegisterDependency(Type.GetType(dependency.Service, true), Type.GetType(dependency.ImplementingClass, true));
                    }
                }
                catch
                {
                    // Disposes the half-built configuration so its container does not leak before
                    // the exception is rethrown.
                    configuration?.Dispose();
                    throw;
                }
                return configuration;
            }
            catch (Exception ex)
            {
                throw new ConfigurationException("The configuration is invalid.\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the configuration from the App.Config and creates a new <see cref="DataAccessConfiguration"/>.
        /// </summary>
        /// <param name="entityManager">The entity manager.</param>
        /// <param name="sectionName">The name of the DataAccess section found in the application's .Config file.</param>
        /// <returns>
        /// A new DataAccessConfiguration
        /// </returns>
        /// <block subset="none" type="note">
        /// Use the overload that accepts an IConfiguration instead.
        /// </block>
        [Obsolete("Use the overload that accepts an IConfiguration instead.")]
        public static DataAccessConfiguration Configure(IEntityManager entityManager, string sectionName)
        {
            DataAccessConfiguration configuration = Load(entityManager, sectionName);
            configuration.Configure();
            return configuration;
        }

        /// <summary>
        /// Reads the configuration from the App.Config and creates a new <see cref="DataAccessConfiguration"/>.
        /// </summary>
        /// <param name="entityManager">The entity manager.</param>
        /// <param name="configurationSection">The configuration section.</param>
        /// <returns>A new <see cref="DataAccessConfiguration"/>.</returns>
        [CLSCompliant(false)]
        public static DataAccessConfiguration Configure(IEntityManager entityManager, IConfiguration configurationSection)
        {
            // Load followed by Configure; any Load failure reaches the caller as a
            // ConfigurationException.
            DataAccessConfiguration configuration = Load(entityManager, configurationSection);
            configuration.Configure();
            return configuration;
        }

        /// <summary>
        /// Configurations the data access configuration.
        /// </summary>
        public void Configure()
        {
            // Configure may run only once; a second call throws.
            ValidateNotConfigured();

            // These two types have no defaults, so they must have been selected first.
            if (_sessionFactoryType == null)
                throw new InvalidOperationException("Session factory type must be selected.");
            if (_entityFactoryType == null)
                throw new InvalidOperationException("Entity factory type must be selected.");

            // The provider types are set only by SelectDataIdentityMapping, which Load always
            // calls; direct callers must call it too.
            DependencyContainer.AddComponent("SessionFactory", typeof (ISessionFactory), _sessionFactoryType,
                LifestyleType.Singleton);
            DependencyContainer.AddComponent("DataIdentityProvider", typeof(IDataIdentityProvider), _dataIdentityProviderType,
                LifestyleType.Singleton);
            DependencyContainer.AddComponent("TableNamePrefixProvider", typeof(ITableNamePrefixProvider), _tableNamePrefixProviderType,
                LifestyleType.Singleton);
            DependencyContainer.AddComponent("ConnectionStringProvider", typeof(IConnectionStringProvider), _connectionStringProviderType,
                LifestyleType.Singleton);
            DependencyContainer.AddComponent("DatabaseNameProvider", typeof(IDatabaseNameProvider), _databaseNameProviderType,
                LifestyleType.Singleton);
            DependencyContainer.AddComponent("EntityList", typeof(IEntityList), _entityListType, LifestyleType.Singleton);
            // The validator is transient, so each resolve gets a new instance; the other core
            // services are singletons.
            DependencyContainer.AddComponent("EntityValidator", typeof(IValidator), _entityValidatorType, LifestyleType.Transient);
            DependencyContainer.AddComponent("EntityFactory", typeof(IEntityFactory), _entityFactoryType, LifestyleType.Singleton);

            // Registers this configuration so components can resolve it, along with the entity
            // manager and script executer.
            DependencyContainer.AddComponentInstance("Configuration", typeof(DataAccessConfiguration), this);
            DependencyContainer.AddComponentInstance("EntityManager", typeof(IEntityManager), _entityManager);
            DependencyContainer.AddComponentInstance("ScriptExecuter", typeof(IScriptExecuter), _scriptExecuter);

            // Dependencies are registered under the service's full name, after the core services.
            foreach (ConfigurationDependency dependency in _dependencies)
            {
                if (dependency.ImplementingType != null)
                    DependencyContainer.AddComponent(dependency.Service.FullName, dependency.Service,
                                                     dependency.ImplementingType, LifestyleType.Singleton);
                else
                    DependencyContainer.AddComponentInstance(dependency.Service.FullName, dependency.Service,
                                                             dependency.Instance);
            }

            // The filter provider and event listener defaults are added only after the
            // dependencies, so a registered dependency replaces them.
            if (!DependencyContainer.HasComponent(typeof(IFilterProvider)))
                DependencyContainer.AddComponent("FilterProvider", typeof(IFilterProvider), typeof(NoFilterProvider), LifestyleType.Singleton);

            if (!DependencyContainer.HasComponent(typeof(IEventListener)))
                DependencyContainer.AddComponent("EventListener", typeof(IEventListener), typeof(EmptyEventListener), LifestyleType.Singleton);

            _configured = true;
        }

        /// <summary>
        /// Selects the session factory.
        /// </summary>
        /// <param name="sessionFactory">The session factory type.</param>
        public void SelectSessionFactory(Type sessionFactory)
        {
            // Every selection has to happen before Configure.
            ValidateNotConfigured();
            ValidateType(sessionFactory, typeof(ISessionFactory));

            _sessionFactoryType = sessionFactory;
        }

        /// <summary>
        /// Selects the script executer.
        /// </summary>
        /// <param name="scriptExecuter">The script executer.</param>
        public void SelectScriptExecuter(IScriptExecuter scriptExecuter)
        {
            // The value is not checked; null replaces the default executer set in the constructor.
            ValidateNotConfigured();

            _scriptExecuter = scriptExecuter;
        }

        /// <summary>
        /// Sets the validator that will be to run validations on entities.
        /// </summary>
        /// <param name="entityValidator">The entity validator.</param>
        public void SelectEntityValidator(Type entityValidator)
        {
            ValidateNotConfigured();
            ValidateType(entityValidator, typeof(IValidator));

            _entityValidatorType = entityValidator;
        }

        /// <summary>
        /// Selects the type that will create new entities.
        /// </summary>
        /// <param name="entityFactory">The entity factory.</param>
        public void SelectEntityFactory(Type entityFactory)
        {
            ValidateNotConfigured();
            ValidateType(entityFactory, typeof(IEntityFactory));

            _entityFactoryType = entityFactory;
        }

        /// <summary>
        /// Selects the data identity mapping to use.
        /// </summary>
        /// <param name="dataIdentityProviderType">The data identity provider type.</param>
        /// <remarks>
        /// <para>Pass null to disable the data identities.</para>
        /// </remarks>
        public void SelectDataIdentityMapping(Type dataIdentityProviderType)
        {
            // One provider type is used for all four roles. It must implement
            // IDataIdentityProvider; for the other roles, a type that does not implement the
            // interface gets the default. Null gives the defaults everywhere.
            ValidateNotConfigured();

            _dataIdentityProviderType = GetMatchingOrDefaultProvider(dataIdentityProviderType, typeof(IDataIdentityProvider),
                typeof(NullDataIdentityProvider), ProviderMatchBehavior.ShouldMatch);
            _tableNamePrefixProviderType = GetMatchingOrDefaultProvider(dataIdentityProviderType, typeof(ITableNamePrefixProvider),
                typeof(NullTableNamePrefixProvider), ProviderMatchBehavior.DefaultOnMismatch);
            _connectionStringProviderType = GetMatchingOrDefaultProvider(dataIdentityProviderType, typeof(IConnectionStringProvider),
                typeof(ConnectionStringPropertyProvider), ProviderMatchBehavior.DefaultOnMismatch);
            _databaseNameProviderType = GetMatchingOrDefaultProvider(dataIdentityProviderType, typeof(IDatabaseNameProvider),
                typeof(NullDatabaseNameProvider), ProviderMatchBehavior.DefaultOnMismatch);
        }

        /// <summary>
        /// Gets the session factory using the current configuration.
        /// </summary>
        /// <returns>Session factory</returns>
        /// <exception cref="InvalidOperationException">Not configured.</exception>
        public ISessionFactory GetSessionFactory()
        {
            ValidateConfigured();

            // Resolves the singleton registered by Configure.
            return DependencyContainer[typeof(ISessionFactory)] as ISessionFactory;
        }

        /// <summary>
        /// Creates the schema.
        /// </summary>
        public void CreateSchema()
        {
            // Schema creation goes through the configured session factory.
            ValidateConfigured();

            GetSessionFactory().CreateSchema();
        }

        /// <summary>
        /// Drops the schema.
        /// </summary>
        public void DropSchema()
        {
            // Schema removal goes through the configured session factory.
            ValidateConfigured();

            GetSessionFactory().DropSchema();
        }

        /// <summary>
        /// Validates the configured situation.
        /// </summary>
        /// <exception cref="InvalidOperationException">Not configured.</exception>
        private void ValidateConfigured()
        {
            if (!_configured)
                throw new InvalidOperationException("Not configured.");
        }

        /// <summary>
        /// Selects the class that provides information about the entities.
        /// </summary>
        /// <param name="entityList">The entity list.</param>
        public void SelectEntityList(Type entityList)
        {
            ValidateNotConfigured();

            // Null is rejected explicitly, although ValidateType would also reject it.
            if (entityList == null)
                throw new ArgumentNullException("entityList");

            ValidateType(entityList, typeof(IEntityList));
            _entityListType = entityList;
        }

        /// <summary>
        /// Gets the entity list.
        /// </summary>
        public EntityInfoCollection Entities
        {
            get { return _entityManager.Entities; }
        }

        /// <summary>
        /// Registers the dependency.
        /// </summary>
        /// <param name="type">The type.</param>
        public void RegisterDependency(Type type)
        {
            // The type is registered as the service for itself.
            RegisterDependency(type, type);
        }

        /// <summary>
        /// Registers the dependency.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <param name="implementingType">Type of the implementing type.</param>
        public void RegisterDependency(Type serviceType, Type implementingType)
        {
            ValidateNotConfigured();
            // The implementing type must be assignable to the service type, or an
            // ArgumentException is thrown.
            ValidateType(implementingType, serviceType);

            var configurationDependency = new ConfigurationDependency();
            configurationDependency.Service = serviceType;
            configurationDependency.ImplementingType = implementingType;
            _dependencies.Add(configurationDependency);
        }

        /// <summary>
        /// Registers the dependency.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <param name="instance">The instance.</param>
        public void RegisterDependency(Type serviceType, Object instance)
        {
            // The null check comes first, because the instance's runtime type is needed for
            // validation.
            if (instance == null)
                throw new ArgumentNullException("instance");

            ValidateNotConfigured();
            ValidateType(instance.GetType(), serviceType);

            var configurationDependency = new ConfigurationDependency();
            configurationDependency.Service = serviceType;
            configurationDependency.Instance = instance;
            _dependencies.Add(configurationDependency);
        }

        private void ValidateNotConfigured()
        {
            if (_configured)
                throw new InvalidOperationException("Already configured.");
        }

        /// <summary>
        /// Throws ArgumentNullException for either null argument and ArgumentException when the
        /// instance type is not assignable to the interface.
        /// </summary>
        private static void ValidateType(Type instanceType, Type interfaceType)
        {
            if (instanceType == null)
                throw new ArgumentNullException(nameof(instanceType));
            if (interfaceType == null)
                throw new ArgumentNullException(nameof(interfaceType));

            if (!interfaceType.IsAssignableFrom(instanceType))
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Type '{0}' does not derive from '{1}'",
                    instanceType.FullName, interfaceType.FullName));
        }

        /// <summary>
        /// Returns the default for null, the provider if it matches the interface, and otherwise
        /// throws or returns the default according to matchBehavior.
        /// </summary>
        private static Type GetMatchingOrDefaultProvider(Type providerType, Type interfaceType, Type defaultType,
            ProviderMatchBehavior matchBehavior)
        {
            if (providerType == null)
                return defaultType;

            if (interfaceType.IsAssignableFrom(providerType))
                return providerType;

            if (matchBehavior == ProviderMatchBehavior.ShouldMatch)
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Type '{0}' does not derive from '{1}'",
                    providerType.FullName, interfaceType.FullName));
            else
                return defaultType;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Dispose of managed and unmanaged resources.
            Dispose(true);

            // Since we've manually disposed of our resources, let's suppress the
            // finalizer so that the class doesn't get finalized.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The container is set to null after disposal, so a repeated Dispose does nothing.
            if (disposing && DependencyContainer != null)
            {
                DependencyContainer.Dispose();
                DependencyContainer = null;
            }
        }

        #endregion
    }
}
