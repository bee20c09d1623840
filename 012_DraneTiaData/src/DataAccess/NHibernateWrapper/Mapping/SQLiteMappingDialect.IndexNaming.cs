/*
 * Makes SQLite index names include the table, as ix_table_column.
 */
namespace DraneTia.Data.DataAccess.NHibernateWrapper.Mapping
{
    sealed partial class SQLiteMappingDialect
    {
        public override bool UniqueIndexNames
        {
            get { return true; }
        }
    }
}
