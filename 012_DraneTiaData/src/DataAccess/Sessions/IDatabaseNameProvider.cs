/*
 * Declares a read-only source of the database name string.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
	public interface IDatabaseNameProvider
	{
		string DatabaseName { get; }
	}
}
