using System.Xml;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper.Mapping;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using NHibernate.Dialect;
using Xunit;

namespace DraneTia.Data.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// The prefix "AV" appears in the table name as "av_", and the database name becomes the
        /// schema.
        /// </summary>
        sealed class Tenant : ITableNamePrefixProvider, IDatabaseNameProvider
        {
            public string GetTableNamePrefix() => "AV";
            public string DatabaseName => "books";
        }

        [Theory]
        [InlineData(typeof(MsSql2012Dialect), typeof(Sql2012MappingDialect), "NVARCHAR(MAX)", "ix_city")]
        [InlineData(typeof(MySQL57Dialect), typeof(MySqlMappingDialect), "LONGTEXT", "ix_city")]
        [InlineData(typeof(SQLiteDialect), typeof(SQLiteMappingDialect), null, "ix_av_customer_city")]
        [InlineData(typeof(PostgreSQL83Dialect), typeof(MappingDialectBase), null, "ix_city")]
        public void BuildsTheMappingForEachDialect(System.Type hibernateDialect, System.Type mappingDialect, string memoType, string cityIndex)
        {
            // PostgreSQL has no dedicated mapping dialect and falls back to the base class.
            var dialect = MappingDialectBase.Create((Dialect)System.Activator.CreateInstance(hibernateDialect));
            Assert.Equal(mappingDialect, dialect.GetType());
            var entities = new EntityList(new EntityManager(new TypeList(typeof(Customer), typeof(Invoice), typeof(InvoiceLine))));
            var tenant = new Tenant();
            XmlDocument document = new MappingBuilder(entities, dialect, tenant, tenant).GenerateNHibernateMappingDocument();

            XmlElement customer = (XmlElement)document.SelectSingleNode("//class[@table='`av_customer`']");
            Assert.Equal("`books`", customer.GetAttribute("schema"));
            Assert.NotNull(customer.SelectSingleNode("version"));
            // Only SQL Server and MySQL get an explicit sql-type for a memo column.
            Assert.Equal(memoType, ((XmlElement)customer.SelectSingleNode("property[@name='Notes']/column")).GetAttribute("sql-type").NullIfEmpty());
            // On SQLite the index name includes the table name. The other dialects use the bare
            // "ix_city".
            Assert.Equal(cityIndex, ((XmlElement)customer.SelectSingleNode("property[@name='City']/column")).GetAttribute("index"));
            Assert.Equal("40", ((XmlElement)customer.SelectSingleNode("property[@name='Name']/column")).GetAttribute("length"));
            Assert.Equal("customer", ((XmlElement)customer.SelectSingleNode("set[@name='Invoices']/key")).GetAttribute("column"));
            Assert.Equal("`invoice`", ((XmlElement)document.SelectSingleNode("//list[@name='Lines']/key")).GetAttribute("column"));
            var back = (XmlElement)document.SelectSingleNode("//many-to-one[@name='Invoice']");
            // insert="false" keeps the read-only back reference from being written through this
            // side.
            Assert.Equal("false", back.GetAttribute("insert"));
        }
    }

    static class TextExtensions
    {
        /// <summary>
        /// GetAttribute returns an empty string for a missing attribute, so it is mapped to null to
        /// match null test data.
        /// </summary>
        public static string NullIfEmpty(this string text) => string.IsNullOrEmpty(text) ? null : text;
    }
}
