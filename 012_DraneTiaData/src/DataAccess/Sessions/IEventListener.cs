/*
 * Declares hooks for an entity after it loads and before it is deleted, inserted or updated. Each
 * pre hook has an async form with an optional cancellation token, while post-load has none.
 */
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.Data.DataAccess.Sessions
{
	public interface IEventListener
	{
		void OnPostLoad(object entity);
		void OnPreDelete(object entity);
		Task OnPreDeleteAsync(object entity, CancellationToken cancellationToken = default);
		void OnPreInsert(object entity);
		Task OnPreInsertAsync(object entity, CancellationToken cancellationToken = default);
		void OnPreUpdate(object entity);
		Task OnPreUpdateAsync(object entity, CancellationToken cancellationToken = default);
	}
}
