/*
 * Selects whether a test database is kept in memory or in a file.
 */
namespace DraneTia.Data.DataAccess.NHibernateWrapper.Testing
{
	public enum TestDatabaseType
	{
		InMemory,
		File
	}
}
