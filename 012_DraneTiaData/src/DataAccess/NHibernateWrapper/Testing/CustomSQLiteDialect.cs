using NHibernate;
using NHibernate.Dialect;
using NHibernate.Dialect.Function;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Testing;

/// <summary>
/// Custom dialect for SQLite to implement missing functions.
/// </summary>
public class CustomSQLiteDialect : SQLiteDialect
{
    public CustomSQLiteDialect()
    {
        // https://www.sqlite.org/lang_datefunc.html
        RegisterFunction("DateAdd", new SQLFunctionTemplate(NHibernateUtil.DateTime, "datetime(julianday(?3) + ?2)"));
    }
}
