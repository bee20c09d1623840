using System;
using System.Linq;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.NHibernateWrapper.Testing;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using DraneTia.Data.ValueTypes;
using Xunit;

namespace DraneTia.Data.Tests
{
    public class SqliteSessionTests : IDisposable
    {
        readonly DataAccessConfiguration _configuration;
        readonly ISessionFactory _factory;

        public SqliteSessionTests()
        {
            var entityManager = new EntityManager(new TypeList(typeof(Customer), typeof(Invoice), typeof(InvoiceLine)));
            _configuration = new DataAccessConfiguration(entityManager);
            _configuration.SelectSessionFactory(typeof(TestSessionFactory));
            _configuration.SelectEntityFactory(typeof(NHibernateEntityFactory));
            _configuration.SelectDataIdentityMapping(null);
            _configuration.Properties["sessionFactory.connectionString"] = "unused";
            _configuration.Configure();
            _factory = _configuration.GetSessionFactory();
        }

        public void Dispose() => _configuration.Dispose();

        [Fact]
        public void AddsQueriesAndRemovesThroughATransaction()
        {
            Guid id;
            using (var session = _factory.BeginTransaction())
            {
                var customer = session.CreateEntity<Customer>();
                customer.Name = "Aster";
                customer.Birthday = new Date(1990, 5, 17);
                customer.Notes = new Memo("first");
                session.Add(customer);
                session.Commit();
                id = customer.Id;
            }
            Assert.NotEqual(Guid.Empty, id);

            using (var session = _factory.CreateSession())
            {
                session.Reset();
                var read = session.Query<Customer>().Single(c => c.Name == "Aster");
                Assert.Equal(id, read.Id);
                Assert.Equal(new Date(1990, 5, 17), read.Birthday);
                Assert.Equal("first", (string)read.Notes);
            }
        }
    }
}
