using System;
using System.Collections.Generic;
using System.Linq;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.NHibernateWrapper.Testing;
using DraneTia.Data.Entities;
using DraneTia.Data.ValueTypes;

namespace Examples
{
    /// <summary>012: stores, queries and deletes two entities through a session (in-memory SQLite).</summary>
    internal static class DataExample
    {
        /// <summary>
        /// Properties are virtual so NHibernate can proxy the entity.
        /// </summary>
        [Entity]
        public class Contact
        {
            [Persist, PrimaryKey] public virtual Guid Id { get; set; }
            [Persist, Required, Length(60)] public virtual string Name { get; set; }
            [Persist, Nullable] public virtual Date Since { get; set; }
        }

        /// <summary>
        /// Tells the EntityManager which types to map. Here that is only Contact.
        /// </summary>
        private sealed class ContactType : IEntityTypeFinder
        {
            public IEnumerable<Type> EntityTypes => new[] { typeof(Contact) };
        }

        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: data NAME1 NAME2");
                return 2;
            }
            using (var configuration = new DataAccessConfiguration(new EntityManager(new ContactType())))
            {
                configuration.SelectSessionFactory(typeof(TestSessionFactory));
                configuration.SelectEntityFactory(typeof(NHibernateEntityFactory));
                configuration.SelectDataIdentityMapping(null);
                configuration.Configure();
                var factory = configuration.GetSessionFactory();

                using (var session = factory.BeginTransaction())
                {
                    // Only args[0] and args[1] are stored. Extra names are ignored.
                    for (int i = 0; i < 2; i++)
                    {
                        var contact = session.CreateEntity<Contact>();
                        contact.Name = args[i];
                        // The first contact gets today's date and the second gets yesterday's.
                        contact.Since = new Date(DateTime.Today.AddDays(-i));
                        session.Add(contact);
                    }
                    session.Commit();
                }

                using (var session = factory.BeginTransaction())
                {
                    session.Reset();
                    // ToList takes the rows first, so removing contacts does not change the
                    // sequence being enumerated.
                    foreach (var contact in session.Query<Contact>().OrderBy(c => c.Name).ToList())
                    {
                        Console.WriteLine("read: " + contact.Id + " " + contact.Name + " since " + contact.Since.ToString("yyyy-MM-dd", null));
                        session.Remove(contact);
                    }
                    session.Commit();
                }

                // Outside a transaction, this should print 0 once both removals have been
                // committed.
                using (var session = factory.CreateSession())
                    Console.WriteLine("left after delete: " + session.Query<Contact>().Count());
            }
            return 0;
        }
    }
}
