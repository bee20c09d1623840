/*
 * Declares a query with setters for named parameters, paging and cache use. It returns rows as an
 * untyped list, a typed list or a single result, or runs an update that returns a count. Each
 * result method comes in a sync form and an async form that takes an optional cancellation token.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Data.DataAccess.NHibernateWrapper;

namespace DraneTia.Data.DataAccess.Queries
{
	public interface IQuery
	{
		int ExecuteUpdate();
		Task<int> ExecuteUpdateAsync(CancellationToken cancellationToken = default);
		IList List();
		Task<IList> ListAsync(CancellationToken cancellationToken = default);
		IList<T> List<T>();
		Task<IList<T>> ListAsync<T>(CancellationToken cancellationToken = default);
		T UniqueResult<T>();
		Task<T> UniqueResultAsync<T>(CancellationToken cancellationToken = default);
		void SetParameter(string name, object value);
		void SetFirstResult(int firstResult);
		void SetMaxResults(int maxResults);
		void SetCacheMode(CacheMode cacheMode);
		void SetCacheRegion(string cacheRegion);
	}
}
