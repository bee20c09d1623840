/*
 * Declares a source of the connection string for the database.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
	public interface IConnectionStringProvider
	{
		string GetConnectionString();
	}
}
