using NHibernate.Dialect;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    /// <summary>
    /// SQLite keeps the base type mappings; the type exists so Create can return a dialect for
    /// SQLite (its index naming is in SQLiteMappingDialect.IndexNaming.cs).
    /// </summary>
    public partial class SQLiteMappingDialect : MappingDialectBase
    {
        public SQLiteMappingDialect()
        {
        }
    }
}
