using System;
using System.Collections.Generic;
using System.Linq;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.Entities;
using DraneTia.Data.ValueTypes;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace DraneTia.Data.Tests
{
    // The configurable factory (NHibernateSessionFactory) on the MariaDB server that .ci/run starts
    // on 127.0.0.1; DRANETIA_MARIADB may name another connection string.
    public class MariaDbTests : IDisposable
    {
        readonly DataAccessConfiguration _configuration;
        readonly string _connectionString;

        public MariaDbTests()
        {
            // The connection string comes from DRANETIA_MARIADB when set, otherwise from the local
            // default.
            var settings = new Dictionary<string, string>
            {
                ["sessionFactory:class"] = "DraneTia.Data.DataAccess.NHibernateWrapper.NHibernateSessionFactory, DraneTia.Data",
                ["sessionFactory:entityFactory"] = "DraneTia.Data.DataAccess.NHibernateWrapper.NHibernateEntityFactory, DraneTia.Data",
                ["sessionFactory:properties:dialect"] = "NHibernate.Dialect.MySQL57Dialect",
                ["sessionFactory:properties:provider"] = "NHibernate.Connection.DriverConnectionProvider",
                ["sessionFactory:properties:driver_class"] = "NHibernate.Driver.MySqlConnector.MySqlConnectorDriver, NHibernate.Driver.MySqlConnector",
                ["sessionFactory:properties:connectionString"] = Environment.GetEnvironmentVariable("DRANETIA_MARIADB")
                    ?? "Server=127.0.0.1;Port=3306;Database=dranetia_data;User ID=dranetia;Password=dranetia",
                ["cache:useSecondLevelCache"] = "true",
                ["cache:providerClass"] = "NHibernate.Cache.HashtableCacheProvider, NHibernate",
                ["cache:useQueryCache"] = "true",
            };
            // Kept so the cache test can change rows over a direct connection, past the session
            // factory.
            _connectionString = settings["sessionFactory:properties:connectionString"];
            var section = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
            var entityManager = new EntityManager(new TypeList(typeof(Customer), typeof(Invoice), typeof(InvoiceLine), typeof(Country)));
            // Loads and configures in one step. Country is included here for the cache test.
            _configuration = DataAccessConfiguration.Configure(entityManager, section);
            // Only MySQL errors are ignored, so any other failure still aborts setup.
            try { _configuration.DropSchema(); } catch (MySqlConnector.MySqlException) { } // left by an aborted run
            // xUnit builds a new instance for each test, so every test starts on a newly created
            // schema that Dispose drops.
            _configuration.CreateSchema();
        }

        public void Dispose()
        {
            _configuration.DropSchema();
            _configuration.Dispose();
        }

        [Fact]
        public void StoresQueriesAndDeletesOnMariaDb()
        {
            var factory = _configuration.GetSessionFactory();
            Guid invoiceId;
            using (var session = factory.BeginTransaction())
            {
                var customer = session.CreateEntity<Customer>();
                customer.Name = "Brakel";
                // A 3000-character memo checks that long text survives the round trip.
                customer.Notes = new Memo(new string('m', 3000));
                session.Add(customer);
                var invoice = session.CreateEntity<Invoice>();
                invoice.Customer = customer;
                invoice.Total = new Amount(12.50m);
                session.Add(invoice);
                session.Commit();
                // Read after Commit, once the id is assigned.
                invoiceId = invoice.Id;
            }

            using (var session = factory.BeginTransaction())
            {
                var invoice = session.Get<Invoice>(invoiceId);
                Assert.Equal(12.50m, (decimal)invoice.Total);
                Assert.Equal("Brakel", invoice.Customer.Name);
                Assert.Equal(3000, invoice.Customer.Notes.Length);
                // The HQL query navigates through Customer. count(*) comes back as long, hence 1L.
                var count = session.Query("select count(*) from Invoice i where i.Customer.Name = :name");
                count.SetParameter("name", "Brakel");
                Assert.Equal(1L, count.UniqueResult<long>());
                var customer = invoice.Customer;
                // A customer still referenced by an invoice cannot be removed. The invoice is
                // removed and saved first, so the second removal succeeds.
                Assert.Throws<EntityInUseException>(() => session.Remove(customer));
                session.Remove(invoice);
                session.Save();
                session.Remove(customer);
                session.Commit();
            }

            using (var session = factory.CreateSession())
                Assert.Empty(session.Query<Customer>().ToList());
        }
    
        [Fact]
        public void ServesCachedEntitiesUntilTheCachesAreCleared()
        {
            var factory = _configuration.GetSessionFactory();
            var country = new Country { Name = "Belgie" };
            using (var session = factory.BeginTransaction())
            {
                session.Add(country);
                session.Commit();
            }
            // The update goes around NHibernate, so the second-level cache still holds the old
            // name.
            using (var connection = new MySqlConnector.MySqlConnection(_connectionString))
            {
                connection.Open();
                using (var command = new MySqlConnector.MySqlCommand("update country set name = 'Belgium'", connection))
                    command.ExecuteNonQuery();
            }
            // Still "Belgie", served from the cache rather than the database.
            using (var session = factory.CreateSession())
                Assert.Equal("Belgie", session.Get<Country>(country.Id).Name);
            // Clearing the "countries" region makes the next reads see the database value.
            factory.ClearCaches(new[] { "countries" });
            using (var session = factory.CreateSession())
            {
                Assert.Equal("Belgium", session.Get<Country>(country.Id).Name);
                Assert.Equal("Belgium", session.Query<Country>(CacheMode.Normal, "countries").Single().Name);
            }
        }
    }
}
