/*
 * Declares a disposable transaction handle that can be committed or rolled back, with async forms
 * taking an optional cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.Data.DataAccess.Sessions
{
	public interface ITransaction : IDisposable
	{
		void Commit();
		Task CommitAsync(CancellationToken cancellationToken = default);
		void Rollback();
		Task RollbackAsync(CancellationToken cancellationToken = default);
	}
}
