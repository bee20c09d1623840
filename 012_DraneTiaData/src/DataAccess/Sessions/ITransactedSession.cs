/*
 * Declares a session that also carries its own transaction, committed or rolled back directly on
 * the session in sync or async form.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.Data.DataAccess.Sessions
{
	public interface ITransactedSession : ISession, IDisposable
	{
		void Commit();
		Task CommitAsync(CancellationToken cancellationToken = default);
		void Rollback();
		Task RollbackAsync(CancellationToken cancellationToken = default);
	}
}
