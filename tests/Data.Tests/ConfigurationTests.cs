using System;
using System.Configuration;
using System.IO;
using System.Linq;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.NHibernateWrapper.Testing;
using DraneTia.Data.Entities;
using Microsoft.Extensions.Configuration;
using Xunit;
using ConfigurationException = DraneTia.Data.DataAccess.Cfg.ConfigurationException;

namespace DraneTia.Data.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// A new EntityManager for each use, so no test shares entity state with another.
        /// </summary>
        static EntityManager Entities() => new EntityManager(new TypeList(typeof(Customer), typeof(Invoice), typeof(InvoiceLine)));

        [Fact]
        public void LoadsTheSectionOfAConfigFileAndRunsOnAFileDatabase()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, @"<?xml version='1.0'?>
<configuration>
  <configSections><section name='dataAccess' type='DraneTia.Data.DataAccess.Cfg.DataAccessConfigurationSection, DraneTia.Data'/></configSections>
  <dataAccess>
    <sessionFactory class='DraneTia.Data.DataAccess.NHibernateWrapper.Testing.TestSessionFactory, DraneTia.Data'
                    entityFactory='DraneTia.Data.DataAccess.NHibernateWrapper.NHibernateEntityFactory, DraneTia.Data'>
      <property name='databaseType' value='File'/>
      <identityMapping class='none'><property name='dialect' value='x'/></identityMapping>
    </sessionFactory>
    <cache useSecondLevelCache='true' providerClass='NHibernate.Cache.HashtableCacheProvider, NHibernate'><property name='useQueryCache' value='false'/></cache>
  </dataAccess>
</configuration>");
            try
            {
                var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = file };
                // Reads the section from the temporary file instead of the test host's own
                // configuration.
                var section = (DataAccessConfigurationSection)System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None).GetSection("dataAccess");
                using (var configuration = DataAccessConfiguration.Load(Entities(), section))
                {
                    // Attributes and nested property elements are flattened into dotted keys, with
                    // the element path as prefix.
                    Assert.Equal("File", configuration.Properties["sessionFactory.databaseType"]);
                    Assert.Equal("x", configuration.Properties["sessionFactory.identityMapping.dialect"]);
                    Assert.Equal("true", configuration.Properties["cache.useSecondLevelCache"]);
                    Assert.Equal("NHibernate.Cache.HashtableCacheProvider, NHibernate", configuration.Properties["cache.providerClass"]);
                    Assert.Equal("false", configuration.Properties["cache.useQueryCache"]);

                    // Configure must run before GetSessionFactory, which throws on an unconfigured
                    // instance.
                    configuration.Configure();
                    var factory = (TestSessionFactory)configuration.GetSessionFactory();
                    Assert.Equal(TestDatabaseType.File, factory.DatabaseType);
                    using (var session = factory.BeginTransaction())
                    {
                        // Customer.Notes is not nullable, so an empty memo is stored instead of
                        // null.
                        session.Add(new Customer { Name = "On file", Notes = new ValueTypes.Memo("") });
                        session.Commit();
                    }
                    using (var session = factory.CreateSession())
                        Assert.Equal("On file", session.Query<Customer>().Single().Name);
                    // A configuration can be configured only once.
                    Assert.Throws<InvalidOperationException>(() => configuration.Configure());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RejectsIncompleteOrInvalidSettings()
        {
            using (var configuration = new DataAccessConfiguration(Entities()))
            {
                Assert.Throws<InvalidOperationException>(() => configuration.GetSessionFactory());
                Assert.Throws<InvalidOperationException>(() => configuration.Configure());
                // Selecting a type that is not a session factory, or not an identity mapping,
                // throws ArgumentException.
                Assert.Throws<ArgumentException>(() => configuration.SelectSessionFactory(typeof(Customer)));
                Assert.Throws<ArgumentException>(() => configuration.SelectDataIdentityMapping(typeof(Customer)));
            }

            // Keys here use ':' as separators, as Microsoft.Extensions.Configuration expects.
            var section = new Microsoft.Extensions.Configuration.ConfigurationBuilder().AddInMemoryCollection(new[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("sessionFactory:class", "No.Such.Factory, DraneTia.Data"),
            }).Build();
            // A class name that cannot be resolved fails while the section is loaded, before
            // Configure.
            Assert.Throws<ConfigurationException>(() => DataAccessConfiguration.Load(Entities(), section));

            using (var configuration = new DataAccessConfiguration(Entities()))
            {
                configuration.SelectSessionFactory(typeof(TestSessionFactory));
                configuration.SelectEntityFactory(typeof(NHibernateEntityFactory));
                // Null is accepted and means no identity mapping.
                configuration.SelectDataIdentityMapping(null);
                // An invalid value passes Configure and fails only when the factory is created.
                // The error names the offending key.
                configuration.Properties["sessionFactory.expirationTime"] = "soon";
                configuration.Configure();
                var error = Assert.ThrowsAny<Exception>(() => configuration.GetSessionFactory());
                Assert.Contains("sessionFactory.expirationTime", error.ToString());
            }
        }
    }
}
