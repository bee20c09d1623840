/*
 * Declares a disposable unit of work over entities. It loads or gets entities by Guid or by any
 * id, and adds, attaches, detaches and removes them. It saves pending changes and reports whether
 * any exist. It builds LINQ queries, optionally with a cache mode and region, or string queries.
 * Most operations also have async forms that take an optional cancellation token.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.Queries;

namespace DraneTia.Data.DataAccess.Sessions
{
	public interface ISession : IDisposable
	{
		void Save();
		Task SaveAsync(CancellationToken cancellationToken = default);
		T Load<T>(Guid id);
		Task<T> LoadAsync<T>(Guid id, CancellationToken cancellationToken = default);
		T Load<T>(object id);
		Task<T> LoadAsync<T>(object id, CancellationToken cancellationToken = default);
		T Get<T>(Guid id);
		Task<T> GetAsync<T>(Guid id, CancellationToken cancellationToken = default);
		T Get<T>(object id);
		Task<T> GetAsync<T>(object id, CancellationToken cancellationToken = default);
		void Add(object entity);
		Task AddAsync(object entity, CancellationToken cancellationToken = default);
		void Attach(object entity);
		Task AttachAsync(object entity, CancellationToken cancellationToken = default);
		void Detach(object entity);
		Task DetachAsync(object entity, CancellationToken cancellationToken = default);
		void Remove(object entity);
		Task RemoveAsync(object entity, CancellationToken cancellationToken = default);
		void Reset();
		T CreateEntity<T>();
		IQueryable<T> Query<T>();
		IQueryable<T> Query<T>(CacheMode cacheMode);
		IQueryable<T> Query<T>(CacheMode cacheMode, string cacheRegion);
		IQuery Query(string queryString);
		/// <summary>
		/// Returns an ITransaction, which is disposable and is committed or rolled back through its
		/// own methods.
		/// </summary>
		ITransaction BeginTransaction();
		bool HasChanges();
		Task<bool> HasChangesAsync(CancellationToken cancellationToken = default);
	}
}
