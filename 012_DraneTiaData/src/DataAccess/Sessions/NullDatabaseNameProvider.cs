/*
 * Database name provider that always reports a null database name.
 */
namespace DraneTia.Data.DataAccess.Sessions
{
	public sealed class NullDatabaseNameProvider
        : IDatabaseNameProvider
	{
		#region Implementation of IDatabaseNameProvider

		public string DatabaseName
		{
			get { return null; }
		}

		#endregion
	}
}
