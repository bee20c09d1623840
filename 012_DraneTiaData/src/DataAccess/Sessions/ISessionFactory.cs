/*
 * Declares creation of plain or transacted sessions, access to the current session, schema create
 * and drop, and clearing of named query cache regions.
 */
using System.Collections.Generic;

namespace DraneTia.Data.DataAccess.Sessions
{
	public interface ISessionFactory
	{
		ISession CreateSession();
		ITransactedSession BeginTransaction();
		ISession GetCurrentSession();
		bool HasOpenSession { get; }
		void CreateSchema();
		void DropSchema();
		void ClearCaches(IEnumerable<string> queryCacheRegions);
	}
}
