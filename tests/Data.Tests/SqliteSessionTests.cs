using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.NHibernateWrapper.Testing;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using DraneTia.Data.ValueTypes;
using Xunit;

namespace DraneTia.Data.Tests
{
    // Sessions through the test session factory: in-memory SQLite on one shared connection.
    public class SqliteSessionTests : IDisposable
    {
        /// <summary>
        /// Keeps every configuration built by Factory so that Dispose can release all of them, not
        /// only the last.
        /// </summary>
        readonly List<DataAccessConfiguration> _configurations = new List<DataAccessConfiguration>();

        /// <summary>
        /// Builds a new configuration on each call, so every test gets its own session factory.
        /// moreEntities are added to the three base entity types.
        /// </summary>
        ISessionFactory Factory(Action<DataAccessConfiguration> setUp = null, params Type[] moreEntities)
        {
            var configuration = new DataAccessConfiguration(new EntityManager(new TypeList(new[] { typeof(Customer), typeof(Invoice), typeof(InvoiceLine) }.Concat(moreEntities).ToArray())));
            _configurations.Add(configuration);
            configuration.SelectSessionFactory(typeof(TestSessionFactory));
            configuration.SelectEntityFactory(typeof(NHibernateEntityFactory));
            // Null turns data identity mapping off. KeepsOneSessionFactoryPerIdentity selects a
            // mapping again through setUp.
            configuration.SelectDataIdentityMapping(null);
            // setUp runs after the defaults and before Configure, so the dependencies and
            // properties it sets are there when Configure reads them.
            setUp?.Invoke(configuration);
            configuration.Configure();
            return configuration.GetSessionFactory();
        }

        /// <summary>
        /// xUnit builds a new class instance for each test and disposes it afterwards, so each
        /// test's configurations are released when that test ends.
        /// </summary>
        public void Dispose() => _configurations.ForEach(c => c.Dispose());

        /// <summary>
        /// Commits in a transaction of its own, so the customer is stored before the caller's next
        /// session.
        /// </summary>
        static Guid AddCustomer(ISessionFactory factory, string name)
        {
            using (var session = factory.BeginTransaction())
            {
                var customer = session.CreateEntity<Customer>();
                customer.Name = name;
                session.Add(customer);
                session.Commit();
                return customer.Id;
            }
        }

        [Fact]
        public void StoresLoadsQueriesAndRemovesEntities()
        {
            var factory = Factory();
            Guid invoiceId;
            using (var session = factory.BeginTransaction())
            {
                var customer = session.CreateEntity<Customer>();
                customer.Name = "Aster";
                customer.Birthday = new Date(1990, 5, 17);
                customer.Notes = new Memo("first");
                session.Add(customer);
                var invoice = session.CreateEntity<Invoice>();
                invoice.Customer = customer;
                invoice.Total = new Amount(10m);
                invoice.Lines.Add(new InvoiceLine { Text = "one" });
                invoice.Lines.Add(new InvoiceLine { Text = "two" });
                session.Add(invoice);
                session.Commit();
                invoiceId = invoice.Id;
            }

            using (var session = factory.BeginTransaction())
            {
                // Resets before querying, so the checks below test values read back from the
                // store.
                session.Reset();
                var customer = session.Query<Customer>().Single(c => c.Name == "Aster");
                Assert.Equal(new Date(1990, 5, 17), customer.Birthday);
                Assert.Equal("first", (string)customer.Notes);
                Assert.Equal(1, customer.Invoices.Count);
                var invoice = session.Load<Invoice>(invoiceId);
                Assert.Equal(new[] { "one", "two" }, invoice.Lines.Select(l => l.Text));
                // The test never sets the line's back reference, and its setter is protected, so
                // loading must fill it.
                Assert.Same(invoice, invoice.Lines[1].Invoice);
                // Loading alone must not count as a change. The Total assignment below must count.
                Assert.False(session.HasChanges());
                invoice.Total = invoice.Total + 2.5m;
                Assert.True(session.HasChanges());
                customer.City = "Gent";
                session.Commit();
                // The insert gave version 1. The City change in this commit makes it 2.
                Assert.Equal(2, customer.Version);
            }

            using (var session = factory.BeginTransaction())
            {
                var query = session.Query("from Invoice i where i.Total = :total");
                // The previous session committed 10 + 2.5 = 12.5, so this parameter matches only
                // that invoice.
                query.SetParameter("total", new Amount(12.5m));
                var invoice = query.List<Invoice>().Single();
                // The invoice still references the customer, so removing the customer is refused
                // while the invoice exists.
                Assert.Throws<EntityInUseException>(() => session.Remove(invoice.Customer));
                session.Remove(invoice);
                session.Commit();
            }

            using (var session = factory.CreateSession())
            {
                Assert.Null(session.Get<Invoice>(invoiceId));
                // The lines went with their invoice, because the invoice holds them as a detail
                // set.
                Assert.Empty(session.Query("from InvoiceLine").List());
                // The test expects a cache region combined with CacheMode.None to be rejected.
                Assert.Throws<ArgumentException>(() => session.Query<Customer>(CacheMode.None, "region"));
            }
        }

        [Fact]
        public async Task RunsTheAsyncCalls()
        {
            var factory = Factory();
            // The customer is made with new rather than CreateEntity. Add still gives it the Id
            // read below.
            var customer = new Customer { Name = "Async", Notes = new Memo("") };
            using (var session = factory.BeginTransaction())
            {
                await session.AddAsync(customer);
                await session.CommitAsync();
            }
            using (var session = factory.BeginTransaction())
            {
                var read = await session.GetAsync<Customer>(customer.Id);
                await session.RemoveAsync(read);
                await session.CommitAsync();
            }
            using (var session = factory.CreateSession())
                Assert.Null(await session.GetAsync<Customer>(customer.Id));
        }

        [Fact]
        public void RollsBackAndDoomsNestedTransactions()
        {
            var factory = Factory();
            using (var session = factory.BeginTransaction())
            {
                session.Add(new Customer { Name = "Gone", Notes = new Memo("") });
                session.Rollback();
                // After a rollback, the same transaction can't be committed.
                Assert.Throws<InvalidOperationException>(() => session.Commit());
            }

            using (var outer = factory.BeginTransaction())
            {
                outer.Add(new Customer { Name = "Inner", Notes = new Memo("") });
                // On the same thread, a second BeginTransaction joins the outer one. Its rollback
                // dooms the outer transaction, so the outer commit throws.
                using (var inner = factory.BeginTransaction())
                    inner.Rollback();
                Assert.Throws<InvalidOperationException>(() => outer.Commit());
            }

            // Neither customer may have been stored.
            using (var session = factory.CreateSession())
                Assert.Empty(session.Query<Customer>().ToList());
        }

        [Fact]
        public void RefusesToDeleteAnInvoiceThatAnotherEntityStillUses()
        {
            var factory = Factory(null, typeof(Reminder));
            var invoice = new Invoice { Customer = new Customer { Name = "Used", Notes = new Memo("") }, Total = new Amount(1m), Lines = new List<InvoiceLine> { new InvoiceLine { Text = "x" } } };
            using (var session = factory.BeginTransaction())
            {
                session.Add(invoice.Customer);
                session.Add(invoice);
                session.Add(new Reminder { Invoice = invoice });
                session.Commit();
            }

            using (var session = factory.BeginTransaction())
                Assert.Throws<EntityInUseException>(() => session.Remove(session.Get<Invoice>(invoice.Id)));
        }

        [Fact]
        public void CommitsAgainAfterAFailedCommitOnTheSameSession()
        {
            var factory = Factory();
            using (var session = factory.CreateSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    // A customer without a name fails the Required rule when committed.
                    session.Add(new Customer { Notes = new Memo("") });
                    Assert.Throws<ValidationException>(() => transaction.Commit());
                }
                // Reset drops the invalid customer the session still holds, so the second commit
                // stores only the valid one.
                session.Reset();
                using (var transaction = session.BeginTransaction())
                {
                    session.Add(new Customer { Name = "Later", Notes = new Memo("") });
                    transaction.Commit();
                }
            }

            using (var session = factory.CreateSession())
                Assert.Equal("Later", session.Query<Customer>().Single().Name);
        }

        [Fact]
        public void SharesOneSessionPerThread()
        {
            var factory = Factory();
            Assert.False(factory.HasOpenSession);
            // There is no current session before one is created, so GetCurrentSession throws.
            Assert.Throws<InvalidOperationException>(() => factory.GetCurrentSession());
            using (var session = factory.CreateSession())
            {
                var customer = session.CreateEntity<Customer>();
                // The customer is only attached, never committed, so the nested session can only
                // find it by sharing this session.
                session.Attach(customer);
                using (var nested = factory.CreateSession())
                    Assert.Same(customer, nested.Get<Customer>(customer.Id));
                Assert.True(factory.HasOpenSession);
                var current = factory.GetCurrentSession();
                Assert.Same(customer, current.Get<Customer>(customer.Id));
                // Whoever obtained the session from GetCurrentSession may not dispose it. Only the
                // using block that created it closes it.
                Assert.Throws<InvalidOperationException>(() => current.Dispose());
                bool openElsewhere = true;
                // HasOpenSession is kept per thread, so a fresh thread sees no open session.
                var thread = new Thread(() => openElsewhere = factory.HasOpenSession);
                thread.Start();
                thread.Join();
                Assert.False(openElsewhere);
            }
            Assert.False(factory.HasOpenSession);
        }

        [Fact]
        public void ValidatesEntitiesWhenTheyAreSaved()
        {
            var factory = Factory();
            void Save(Action<Customer, Invoice> change, string message)
            {
                using (var session = factory.BeginTransaction())
                {
                    var customer = new Customer { Name = "Valid", Notes = new Memo("") };
                    var invoice = new Invoice { Customer = customer, Total = new Amount(1m), Lines = new List<InvoiceLine> { new InvoiceLine { Text = "x" } } };
                    change(customer, invoice);
                    session.Add(customer);
                    session.Add(invoice);
                    var error = Assert.Throws<ValidationException>(() => session.Commit());
                    Assert.Contains(message, error.Message);
                }
            }
            // Each fragment comes from a different rule. 41 characters is one over Length(40), a
            // single space counts as empty text for NotEmpty, and Invoice.Validate rejects -1.
            Save((c, i) => c.Name = null, "Property 'Name' of Entity 'Customer': The value is required.");
            Save((c, i) => c.Name = new string('n', 41), "Length exceeds maximum value of '40'");
            Save((c, i) => i.Lines[0].Text = " ", "not allowed to be empty");
            Save((c, i) => i.Total = new Amount(-1m), "can't be negative");
        }

        sealed class VisibleCustomers : IFilterProvider
        {
            /// <summary>
            /// The last argument leaves the filter disabled until the test turns it on.
            /// </summary>
            public readonly FilterDefinition Filter = new FilterDefinition("visible", "id in (:ids)",
                new Dictionary<string, FilterParameterType> { ["ids"] = FilterParameterType.Guid }, false);
            public readonly List<Guid> Ids = new List<Guid>();
            public IEnumerable<FilterDefinition> FilterDefinitions => new[] { Filter };
            /// <summary>
            /// Hands out the live Ids list, so ids added later apply to the next session without
            /// registering again.
            /// </summary>
            public IDictionary<string, object> GetParameterValues(FilterDefinition filter) => new Dictionary<string, object> { ["ids"] = Ids };
        }

        sealed class Recorder : IEventListener
        {
            public readonly List<string> Events = new List<string>();
            /// <summary>
            /// Only customers are stored in the test that registers this listener, so the cast
            /// holds.
            /// </summary>
            void Add(string name, object entity) => Events.Add(name + " " + ((Customer)entity).Name);
            public void OnPostLoad(object entity) => Add("load", entity);
            public void OnPreDelete(object entity) => Add("delete", entity);
            /// <summary>
            /// The async hooks forward to the sync ones, so both call paths record the same events.
            /// </summary>
            public Task OnPreDeleteAsync(object entity, CancellationToken cancellationToken = default) { OnPreDelete(entity); return Task.CompletedTask; }
            public void OnPreInsert(object entity) => Add("insert", entity);
            public Task OnPreInsertAsync(object entity, CancellationToken cancellationToken = default) { OnPreInsert(entity); return Task.CompletedTask; }
            public void OnPreUpdate(object entity) => Add("update", entity);
            public Task OnPreUpdateAsync(object entity, CancellationToken cancellationToken = default) { OnPreUpdate(entity); return Task.CompletedTask; }
        }

        [Fact]
        public void AppliesFiltersAndCallsTheEventListener()
        {
            var filters = new VisibleCustomers();
            var recorder = new Recorder();
            var factory = Factory(c =>
            {
                c.RegisterDependency(typeof(IFilterProvider), filters);
                c.RegisterDependency(typeof(IEventListener), recorder);
            });
            var first = AddCustomer(factory, "First");
            AddCustomer(factory, "Second");
            using (var session = factory.BeginTransaction())
            {
                session.Reset();
                var customers = session.Query<Customer>().OrderBy(c => c.Name).ToList();
                Assert.Equal(2, customers.Count);
                customers[1].City = "Aalst";
                session.Remove(customers[0]);
                session.Commit();
            }
            // The test expects inserts at commit, loads in query order, and then, within one
            // commit, the update before the delete.
            Assert.Equal(new[] { "insert First", "insert Second", "load First", "load Second", "update Second", "delete First" }, recorder.Events);

            AddCustomer(factory, "Third");
            filters.Filter.IsEnabled = true;
            filters.Ids.Add(first);
            using (var session = factory.CreateSession())
                Assert.Empty(session.Query<Customer>().ToList());
            // Adding to the live list takes effect in the next session.
            filters.Ids.Add(AddCustomer(factory, "Fourth"));
            using (var session = factory.CreateSession())
                Assert.Equal("Fourth", session.Query<Customer>().Single().Name);
        }

        public sealed class Tenants : IDataIdentityProvider, ITableNamePrefixProvider
        {
            /// <summary>
            /// Static, so one switch changes both the identity key and the table prefix for every
            /// session. Each identity therefore gets its own tables.
            /// </summary>
            public static string Current;
            public string GetIdentityKey() => Current;
            public string GetTableNamePrefix() => Current;
        }

        [Fact]
        public void KeepsOneSessionFactoryPerIdentity()
        {
            var factory = Factory(c =>
            {
                c.SelectDataIdentityMapping(typeof(Tenants));
                // Room for two factories, one for identity "a" and one for "b".
                c.Properties["sessionFactory.maximumFactoryCount"] = "2";
            });
            Tenants.Current = "a";
            AddCustomer(factory, "Of a");
            Tenants.Current = "b";
            using (var session = factory.CreateSession())
                Assert.Empty(session.Query<Customer>().ToList());
            AddCustomer(factory, "Of b");
            Tenants.Current = "a";
            using (var session = factory.CreateSession())
                Assert.Equal("Of a", session.Query<Customer>().Single().Name);
        }
    }
}
