/*
 * Session factory for tests that runs NHibernate against SQLite, either in memory or in a
 * temporary file. The constructor reads two configuration properties: whether to create the schema
 * and which database type to use. Initialize sets the SQLite mapping dialect before the base
 * initialization, and ConfigureDatabase sets the dialect, driver and connection for the chosen
 * type. InitializeSessionFactory creates the schema once the factory exists. For a file database,
 * the temporary file path is kept and, after dispose or finalization, deleted on a thread-pool
 * thread with retries while the file is locked.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using NHibernate;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper.Mapping;
using DraneTia.Data.Entities;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Testing
{
    /// <summary>
    /// SessionFactory implementation for testing purposes.
    /// </summary>
    public class TestSessionFactory : NHibernateSessionFactoryBase
    {
        /// <summary>
        /// Set only for a file database; null means there is no file to delete.
        /// </summary>
        private string _dbFileName;
        private IMappingDialect _dialect;

        public TestSessionFactory(DataAccessConfiguration configuration)
            : base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            if (configuration.Properties.ContainsKey("sessionFactory.autoCreateSchema"))
            {
                // XmlConvert accepts "true", "false", "1" or "0" and throws FormatException for
                // anything else. When the property is absent, the schema is created.
                AutoCreateSchema = XmlConvert.ToBoolean(configuration.Properties["sessionFactory.autoCreateSchema"]);
            }
            else
            {
                AutoCreateSchema = true;
            }

            if (configuration.Properties.ContainsKey("sessionFactory.databaseType"))
            {
                // Enum.Parse matches member names case-sensitively and throws ArgumentException
                // for an unknown name. Without the property, the database is in memory.
                this.DatabaseType = (TestDatabaseType)Enum.Parse(typeof(TestDatabaseType), configuration.Properties["sessionFactory.databaseType"]);
            }
            else
            {
                this.DatabaseType = TestDatabaseType.InMemory;
            }
        }

        protected override void Initialize()
        {
            // Dialect returns null until this assignment has run.
            _dialect = new SQLiteMappingDialect();

            base.Initialize();
        }

        public bool AutoCreateSchema { get; private set; }

        public TestDatabaseType DatabaseType { get; private set; }

        protected override IMappingDialect Dialect
        {
            get { return _dialect; }
        }

        protected override void ConfigureDatabase(NHibernate.Cfg.Configuration nhibernateConfig)
        {
            if (nhibernateConfig == null)
            {
                throw new System.ArgumentNullException("nhibernateConfig");
            }
 
            // Both database types share this SQLite dialect and driver; only the connection
            // settings differ.
            nhibernateConfig.SetProperty("dialect", "DraneTia.Data.DataAccess.NHibernateWrapper.Testing.CustomSQLiteDialect, DraneTia.Data");
            nhibernateConfig.SetProperty("connection.driver_class", "NHibernate.Driver.SQLite20Driver");

            switch (DatabaseType)
            {
            case TestDatabaseType.InMemory:
                ConfigureInMemoryDatabase(nhibernateConfig);
                break;
            case TestDatabaseType.File:
                ConfigureFileDatabase(nhibernateConfig);
                break;
            default:
                // Reached only for a DatabaseType value that neither case handles, such as a cast
                // integer.
                throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "DatabaseType {0} is unknown.", DatabaseType));
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Runs after the base has disposed, and also from the finalizer with disposing false.
            CleanupDbFile();
        }

        ~TestSessionFactory()
        {
            Dispose(false);
        }

        private static void ConfigureInMemoryDatabase(NHibernate.Cfg.Configuration nhibernateConfig)
        {
            nhibernateConfig.SetProperty("connection.provider", "DraneTia.Data.DataAccess.NHibernateWrapper.Testing.SingleConnectionProvider, DraneTia.Data");
            // An in-memory SQLite database lives only as long as its connection, so the connection
            // is released only when the session closes.
            nhibernateConfig.SetProperty("connection.connection_string", "Data Source=:memory:;Version=3;New=True;");
            nhibernateConfig.SetProperty("connection.release_mode", "on_close");
        }

        private void ConfigureFileDatabase(NHibernate.Cfg.Configuration nhibernateConfig)
        {
            // GetTempFileName creates an empty file and returns its path, which SQLite then opens
            // as the database; the path is kept so the file can be deleted on dispose.
            _dbFileName = Path.GetTempFileName();

            string connectionString = String
                .Format(CultureInfo.InvariantCulture, "Data Source={0};Version=3;", _dbFileName);

            nhibernateConfig.SetProperty("connection.connection_string", connectionString);
        }

        protected override void InitializeSessionFactory(NHibernate.Cfg.Configuration nhibernateConfig, NHibernate.ISessionFactory factory)
        {
            base.InitializeSessionFactory(nhibernateConfig, factory);

            // The schema is created only after the base has set up the factory.
            if (AutoCreateSchema)
            {
                CreateSchemaInternal(nhibernateConfig, factory);
            }
        }

        private void CleanupDbFile()
        {
            if (_dbFileName != null)
            {
                // SQLite does not release the database file on session factory dispose.
                // File deletion is done in a separate thread to keep performance for the unit tests.

                ThreadPool.QueueUserWorkItem(delegate(object f)
                {
                    // The retry window is the configured delete retry time. Each failed attempt
                    // sleeps a tenth of it, so a 5-second window allows about ten attempts.
                    DateTime retryUntil = DateTime.Now.Add(Properties.Settings.Default.TestDbFileDeleteRetryTime);

                    bool tryRetry;

                    do
                    {
                        tryRetry = false;

                        string dbFileName = (string)f;

                        // If the file no longer exists, the loop ends without error.
                        if (File.Exists(dbFileName))
                        {
                            try
                            {
                                File.Delete(dbFileName);
                            }
                            catch (IOException)
                            {
                                // file may be still locked, wait and try again
                                Thread.Sleep((int)Properties.Settings.Default.TestDbFileDeleteRetryTime.TotalMilliseconds / 10);
                                // Only an IOException leads to a retry, and only until the
                                // deadline; after that the file is left in place.
                                tryRetry = (DateTime.Now < retryUntil);
                            }
                        }
                    }
                    while (tryRetry);
                }, _dbFileName);
            }
        }

    }
}
