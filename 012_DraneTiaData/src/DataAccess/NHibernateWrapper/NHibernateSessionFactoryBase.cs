/*
 * Builds, caches and hands out NHibernate configurations, each with its own session factory, keyed
 * by the identity key from IDataIdentityProvider. Sessions, schema scripts and cache eviction all
 * run against the factory of the current key. The constructor reads the cache policy and slow-down
 * value through Initialize, registers the dialect and a singleton mapping builder in the
 * dependency container, and resolves the script executer and identity provider.
 * GetNHibernateConfiguration is the shared entry point: a lock-free cache lookup, then a locked
 * re-check that builds on a miss. A build adds filters, event listeners, subclass database
 * settings, generated mappings and per-class filters, then builds the factory and calls the
 * subclass hook.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;

using System.Xml;

using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using DraneTia.Shared.Cache;

using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Event;
using NHibernate.Metadata;

using ISessionFactory = NHibernate.ISessionFactory;

namespace DraneTia.Data.DataAccess.NHibernateWrapper;

public abstract class NHibernateSessionFactoryBase : SessionFactoryBase
{
    /// <summary>
    /// One lock object for all keys, so configuration builds for different identities also run one
    /// at a time.
    /// </summary>
    private readonly object _cacheLock = new object();
    private IDataIdentityProvider _dataIdentityProvider;
    private IScriptExecuter _scriptExecuter;
    private ComponentCache<NHibernateConfiguration> _factoryCache;
    /// <summary>
    /// Read once in Initialize and copied into every configuration built afterwards, from where
    /// each session's Interceptor receives it; it is 0 when the property is absent.
    /// </summary>
    private int _sqlStatementPreparationSlowDown;

    /// <summary>
    /// Gets the mapping dialect.
    /// </summary>
    protected abstract IMappingDialect Dialect { get; }

    /// <summary>
    /// Configures the database of the NHibernate configuration.
    /// </summary>
    /// <param name="nhibernateConfig">The NHibernate configuration.</param>
    protected abstract void ConfigureDatabase(NHibernate.Cfg.Configuration nhibernateConfig);

    /// <summary>
    /// Intializes a new instance of session factory <see cref="NHibernateSessionFactoryBase"/>.
    /// </summary>
    /// <param name="configuration">The data acccess configuration.</param>
    protected NHibernateSessionFactoryBase(DataAccessConfiguration configuration) : base(configuration)
    {
        if (configuration == null)
            throw new ArgumentNullException("configuration");

        // Runs before the registrations below because it needs only Configuration.Properties.
        // Being virtual and called from this constructor, an override runs before a derived
        // constructor's body.
        Initialize();

        // Add dialect to
        // create identity generators are using the real database
        // column metadata.
        configuration.DependencyContainer.AddComponentInstance("Dialect", typeof(IMappingDialect), Dialect);
        // Registered as a singleton, so every configuration build that resolves IMappingBuilder
        // gets the same MappingBuilder instance.
        configuration.DependencyContainer.AddComponent("MappingBuilder", typeof(IMappingBuilder), typeof(Mapping.MappingBuilder), Shared.Utility.DependencyInjection.LifestyleType.Singleton);

        // Both are resolved once here; the identity provider is consulted on every cache lookup
        // and the executer on every schema script.
        _scriptExecuter = configuration.DependencyContainer.Resolve<IScriptExecuter>();
        _dataIdentityProvider = configuration.DependencyContainer.Resolve<IDataIdentityProvider>();
    }

    /// <summary>
    /// Initializes the session factory based gon the configuration.
    /// </summary>
    protected virtual void Initialize()
    {
        // The policy is parsed first because the cache takes it at construction; a bad property
        // value makes the constructor throw ConfigurationException.
        var factoryCachePolicy = GetFactoryCachePolicy();
        _factoryCache = new ComponentCache<NHibernateConfiguration>(factoryCachePolicy);

        if (Configuration.Properties.ContainsKey("sessionFactory.sqlStatementPreparationSlowDown"))
        {
            try
            {
                // Parsed with the invariant culture: "250" gives 250, while "2.5" or "abc" end up
                // as a ConfigurationException carrying the original error.
                _sqlStatementPreparationSlowDown = int.Parse(Configuration.Properties["sessionFactory.sqlStatementPreparationSlowDown"], CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, "Value '{0}' of configuration property 'sessionFactory.sqlStatementPreparationSlowDown' is invalid.", Configuration.Properties["sessionFactory.sqlStatementPreparationSlowDown"]) + "\n" + ex.Message, ex);
            }
        }
        else
        {
            _sqlStatementPreparationSlowDown = 0;
        }
    }

    /// <summary>
    /// Creates an instance of <see cref="Sessions.ISession"/>.
    /// </summary>
    /// <returns>A session implementation of <see cref="Sessions.ISession"/>.</returns>
    protected override Sessions.ISession CreateSessionInternal()
    {
        // The reference is not disposed here; it is passed into the NHibernateSession created
        // below, unlike the schema methods, which dispose theirs.
        var nhConfigReference = GetNHibernateConfiguration();
        return CreateNHibernateSession(nhConfigReference);
    }

    /// <summary>
    /// Creates database schema.
    /// </summary>
    public override void CreateSchema()
    {
        // The using block releases the cache reference once the script has executed.
        using (var nhibernateConfigRef = GetNHibernateConfiguration())
            CreateSchemaInternal(nhibernateConfigRef.Component.Configuration, nhibernateConfigRef.Component.SessionFactory);
    }

    /// <summary>
    /// Creates the database schema.
    /// </summary>
    /// <param name="nhibernateConfig">The NHibernate configuration.</param>
    /// <param name="factory">The factory.</param>
    protected void CreateSchemaInternal(NHibernate.Cfg.Configuration nhibernateConfig, ISessionFactory factory)
    {
        if (nhibernateConfig == null)
            throw new ArgumentNullException("nhibernateConfig");

        // The NHibernate dialect comes from the configuration's properties, as set by
        // ConfigureDatabase, not from the Dialect property of this class.
        NHibernate.Dialect.Dialect nhDialect = NHibernate.Dialect.Dialect.GetDialect(nhibernateConfig.Properties);
        // Each array element is one DDL statement, and the script executer runs them in array
        // order.
        string[] ddlCommands = nhibernateConfig.GenerateSchemaCreationScript(nhDialect);
        _scriptExecuter.ExecuteScript(factory, ddlCommands);
    }

    /// <summary>
    /// Drops database schema.
    /// </summary>
    public override void DropSchema()
    {
        using (var nhibernateConfigRef = GetNHibernateConfiguration())
            DropSchemaInternal(nhibernateConfigRef.Component.Configuration, nhibernateConfigRef.Component.SessionFactory);
    }

    /// <summary>
    /// Drops database schema.
    /// </summary>
    /// <param name="nhibernateConfig">The NHibernate configuration.</param>
    /// <param name="factory">The factory.</param>
    protected void DropSchemaInternal(NHibernate.Cfg.Configuration nhibernateConfig, ISessionFactory factory)
    {
        if (nhibernateConfig == null)
            throw new ArgumentNullException("nhibernateConfig");

        NHibernate.Dialect.Dialect nhDialect = NHibernate.Dialect.Dialect.GetDialect(nhibernateConfig.Properties);
        // Same flow as schema creation, but with the drop script produced for the same dialect.
        string[] ddlCommands = nhibernateConfig.GenerateDropSchemaScript(nhDialect);
        _scriptExecuter.ExecuteScript(factory, ddlCommands);
    }

    /// <summary>
    /// Clears all caches.
    /// </summary>
    public override void ClearCaches(IEnumerable<string> queryCacheRegions)
    {
        if (queryCacheRegions == null)
            throw new ArgumentNullException("queryCacheRegions");

        using (var nhibernateConfigRef = GetNHibernateConfiguration())
        {
            ISessionFactory factory = nhibernateConfigRef.Component.SessionFactory;

            // Evicts every mapped entity, then every collection role, then the default query
            // cache, then each named region; an empty sequence evicts only the default query
            // region.
            foreach (IClassMetadata metaData in factory.GetAllClassMetadata().Values)
                factory.EvictEntity(metaData.EntityName);

            foreach (string coll in factory.GetAllCollectionMetadata().Keys)
                factory.EvictCollection(coll);

            factory.EvictQueries();
            foreach (string queryCache in queryCacheRegions)
                factory.EvictQueries(queryCache);
        }
    }

    /// <summary>
    /// Gets the factory cache policy.
    /// </summary>
    /// <returns>An instance of <see cref="ComponentCachePolicy"/> that represents the cache session factory cache policy.</returns>
    private ComponentCachePolicy GetFactoryCachePolicy()
    {
        // Defaults when properties are absent: one-minute expiration and at most one cached
        // factory.
        var factoryCachePolicy = new ComponentCachePolicy();
        if (Configuration.Properties.ContainsKey("sessionFactory.expirationTime"))
        {
            try
            {
                // Parsed with the invariant culture, so "00:05:00" gives five minutes, whereas a
                // bare "5" parses as five days.
                factoryCachePolicy.Expiration = TimeSpan.Parse(Configuration.Properties["sessionFactory.expirationTime"], CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, "Value '{0}' of configuration property 'sessionFactory.expirationTime' is invalid.", Configuration.Properties["sessionFactory.expirationTime"]) + "\n" + ex.Message, ex);
            }
        }
        else
        {
            factoryCachePolicy.Expiration = new TimeSpan(0, 1, 0);
        }

        if (Configuration.Properties.ContainsKey("sessionFactory.maximumFactoryCount"))
        {
            try
            {
                factoryCachePolicy.MaxItemCount = int.Parse(Configuration.Properties["sessionFactory.maximumFactoryCount"], CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, "Value '{0}' of configuration property 'sessionFactory.maximumFactoryCount' is invalid.", Configuration.Properties["sessionFactory.maximumFactoryCount"]) + "\n" + ex.Message, ex);
            }
        }
        else
        {
            factoryCachePolicy.MaxItemCount = 1;
        }

        return factoryCachePolicy;
    }

    private ComponentCacheReference<NHibernateConfiguration> GetNHibernateConfiguration()
    {
        // The key decides which cached configuration, and so which session factory, the caller
        // gets.
        string identityKey = _dataIdentityProvider.GetIdentityKey();
        // Fast path without the lock for the common case where the key is already cached.
        var configReference = _factoryCache.Obtain(identityKey);
        if (configReference == null)
        {
            lock (_cacheLock)
            {
                // In the meant time
                // it may have been updated.
                configReference = _factoryCache.Obtain(identityKey);
                // The build happens while the lock is held, so a slow factory build delays cache
                // misses for every other key too.
                if (configReference == null)
                {
                    var config = CreateNHibernateConfiguration(_sqlStatementPreparationSlowDown);
                    // Inserting and obtaining in one call gives the caller a reference of the same
                    // kind as the fast path.
                    configReference = _factoryCache.InsertAndObtain(identityKey, config);
                }
            }
        }

        return configReference;
    }

    /// <summary>
    /// Creates the NHibernate session factory.
    /// </summary>
    /// <returns>An instance of <see cref="ISessionFactory"/>.</returns>
    /// <exception cref="ConfigurationException">Thrown if an configuration error occured.</exception>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
    private NHibernateConfiguration CreateNHibernateConfiguration(int sqlStatementPreparationSlowDown)
    {
        try
        {
            NHibernate.Cfg.Configuration nhConfig;

            // Needed for generator on first run.
            IPrincipal originalPrincipal = Thread.CurrentPrincipal;
            try
            {
                // The empty-named principal is in place only while the Configuration object is
                // constructed; the finally block restores the caller's principal even if
                // construction throws.
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(""), new string[] { });
                nhConfig = new NHibernate.Cfg.Configuration();
            }
            finally
            {
                Thread.CurrentPrincipal = originalPrincipal;
            }

            // Filter definitions are added before the mapping document so that the AddFilter calls
            // further down refer to names that are already defined.
            IFilterProvider filterProvider = Configuration.DependencyContainer.Resolve<IFilterProvider>();
            foreach (FilterDefinition filter in filterProvider.FilterDefinitions)
                nhConfig.AddFilterDefinition(filter.NHibernateFilterDefinition);

            ConfigureEventListeners(nhConfig);
            IMappingBuilder mappingBuilder = Configuration.DependencyContainer.Resolve<IMappingBuilder>();

            // The subclass supplies database properties before mappings are added;
            // CreateSchemaInternal later reads the dialect from these properties.
            ConfigureDatabase(nhConfig);
            nhConfig.AddDocument(mappingBuilder.GenerateNHibernateMappingDocument());

            // Every filter is attached to every mapped class except those marked
            // DoNotFilterDataAttribute: two filters over three classes, one of them marked, give
            // four AddFilter calls.
            foreach (FilterDefinition filter in filterProvider.FilterDefinitions)
            {
                foreach (var persistentClass in nhConfig.ClassMappings)
                {
                    if (!Attribute.IsDefined(persistentClass.MappedClass, typeof(DoNotFilterDataAttribute)))
                        persistentClass.AddFilter(filter.FilterName, filter.DefaultFilterCondition);
                }
            }

            // Prevent NHibernate from writing to Console.Out.
            TextReader oldReader = null;
            try
            {
                // A minimal configuration document with an empty session-factory element, read by
                // Configure below.
                oldReader = new StringReader("<hibernate-configuration xmlns=\"urn:nhibernate-configuration-2.2\"><session-factory></session-factory></hibernate-configuration>");
                using (XmlTextReader configReader = new XmlTextReader(oldReader))
                {
                    // Ownership passes to configReader here, so the finally block disposes the
                    // StringReader only when the XmlTextReader constructor itself threw.
                    oldReader = null;
                    nhConfig.Configure(configReader);
                }
            }
            finally
            {
                if (oldReader != null)
                    oldReader.Dispose();
            }

            var config = new NHibernateConfiguration { Configuration = nhConfig };

            // Build NHibernate configuration and factory.
            ISessionFactory factory = CreateNHibernateFactory(nhConfig);
            // The subclass hook sees the finished factory before it is stored and cached.
            InitializeSessionFactory(nhConfig, factory);

            config.SessionFactory = factory;
            config.SqlStatementPreparationSlowDown = sqlStatementPreparationSlowDown;

            return config;
        }
        catch (HibernateException ex)
        {
            // Only HibernateException is wrapped; other exceptions from the build, including those
            // from filter providers or the subclass, propagate unchanged.
            throw new ConfigurationException("The NHibernate configuration is invalid.\n" + ex.Message, ex);
        }
    }

    private void ConfigureEventListeners(NHibernate.Cfg.Configuration nHibernateConfig)
    {
        // A single wrapper instance around the container's IEventListener is appended to four
        // event kinds: post-load, pre-insert, pre-update and pre-delete.
        var eventListener = new NHibernateEventListener(Configuration.DependencyContainer.Resolve<Sessions.IEventListener>());

        // The arrays are copied to lists and reassigned, so existing listeners keep their place
        // and run before the appended one.
        var postLoadEventListeners = nHibernateConfig.EventListeners.PostLoadEventListeners.ToList();
        postLoadEventListeners.Add(eventListener);
        nHibernateConfig.EventListeners.PostLoadEventListeners = postLoadEventListeners.ToArray();

        var preInsertEventListeners = nHibernateConfig.EventListeners.PreInsertEventListeners.ToList();
        preInsertEventListeners.Add(eventListener);
        nHibernateConfig.EventListeners.PreInsertEventListeners = preInsertEventListeners.ToArray();

        var preUpdateEventListeners = nHibernateConfig.EventListeners.PreUpdateEventListeners.ToList();
        preUpdateEventListeners.Add(eventListener);
        nHibernateConfig.EventListeners.PreUpdateEventListeners = preUpdateEventListeners.ToArray();

        var preDeleteEventListeners = nHibernateConfig.EventListeners.PreDeleteEventListeners.ToList();
        preDeleteEventListeners.Add(eventListener);
        nHibernateConfig.EventListeners.PreDeleteEventListeners = preDeleteEventListeners.ToArray();
    }

    /// <summary>
    /// Extension point called once per built factory; the base implementation does nothing.
    /// </summary>
    protected virtual void InitializeSessionFactory(NHibernate.Cfg.Configuration nhibernateConfig, ISessionFactory factory)
    {
    }

    /// <summary>
    /// Creates the NHibernate session factory.
    /// </summary>
    /// <param name="nhibernateConfig">The NHibernate configuration.</param>
    /// <returns>An instance of <see cref="ISessionFactory"/>.</returns>
    private ISessionFactory CreateNHibernateFactory(NHibernate.Cfg.Configuration nhibernateConfig)
    {
        return nhibernateConfig.BuildSessionFactory();
    }

    /// <summary>
    /// Creates a session object.
    /// </summary>
    /// <param name="configReference">Configuration reference.</param>
    /// <returns>An instance of <see cref="NHibernateSession"/>.</returns>
    private NHibernateSession CreateNHibernateSession(ComponentCacheReference<NHibernateConfiguration> configReference)
    {
        ISessionFactory factory = configReference.Component.SessionFactory;
        // These services are resolved anew for every session, while the factory and slow-down
        // value come from the cached configuration.
        IValidator validator = Configuration.DependencyContainer.Resolve<IValidator>();
        IEntityFactory entityFactory = Configuration.DependencyContainer.Resolve<IEntityFactory>();
        IEntityList entityList = Configuration.DependencyContainer.Resolve<IEntityList>();
        var filterProvider = Configuration.DependencyContainer.Resolve<IFilterProvider>();
        var interceptor = new Interceptor(validator, entityFactory, factory, entityList, configReference.Component.SqlStatementPreparationSlowDown, filterProvider);

        NHibernate.ISession nhibernateSession = factory.WithOptions().Interceptor(interceptor).OpenSession();
        // With FlushMode.Commit, pending changes are written when the transaction commits.
        nhibernateSession.FlushMode = FlushMode.Commit;
        var session = new NHibernateSession(nhibernateSession, entityFactory, configReference, entityList);
        // The interceptor exists before the session it serves, so its back-reference is set here,
        // before the session reaches the caller.
        interceptor.Session = session;
        return session;
    }

    protected override void Dispose(bool disposing)
    {
        // Disposing the cache afterwards disposes the cached factories; nulling the field makes a
        // second Dispose skip it.
        base.Dispose(disposing);

        if (_factoryCache != null)
            _factoryCache.Dispose();

        _factoryCache = null;
    }

    /// <summary>
    /// The cached component: configuration, built factory and slow-down value. Its Dispose releases
    /// only the factory and clears that field.
    /// </summary>
    private sealed class NHibernateConfiguration : IDisposable
    {
        public NHibernate.Cfg.Configuration Configuration;
        public NHibernate.ISessionFactory SessionFactory;
        public int SqlStatementPreparationSlowDown;
        public void Dispose()
        {
            if (SessionFactory != null)
                SessionFactory.Dispose();

            SessionFactory = null;
        }
    }

}
