using NHibernate.Dialect;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// SQLite uses the base mapping unchanged; the type exists so Create can return a dialect for
    /// SQLite.
    /// </summary>
    public class SQLiteMappingDialect : MappingDialectBase
    {
        public SQLiteMappingDialect()
        {
        }
    }
}
