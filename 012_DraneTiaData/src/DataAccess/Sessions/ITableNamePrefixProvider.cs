/*
 * Declares a source of a table name prefix string.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
	public interface ITableNamePrefixProvider
	{
		string GetTableNamePrefix();
	}
}
