/*
 * Adapts an NHibernate query to the library's IQuery by forwarding each member to the wrapped
 * query. The async variants throw on an already cancelled token before delegating, collection
 * values are bound as parameter lists, and the cache mode is translated so that only Normal
 * changes the query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Data.DataAccess.NHibernateWrapper;

namespace DraneTia.Data.DataAccess.Queries
{
  public class Query
    : IQuery
  {
    #region Member consts, data, construction
    private NHibernate.IQuery _nHibernateQuery;

    /// <summary>
    /// Null is rejected here so every forwarding member can call the wrapped query directly.
    /// </summary>
    public Query(NHibernate.IQuery query)
    {
      if (query == null)
      {
        throw new ArgumentNullException(nameof(query));
      }

      _nHibernateQuery = query;
    }

    #endregion

    #region Implementation of IQuery

    public int ExecuteUpdate()
    {
      return _nHibernateQuery.ExecuteUpdate();
    }

    public async Task<int> ExecuteUpdateAsync(
      CancellationToken cancellationToken = default)
    {
      // An already cancelled token throws before the NHibernate call starts; cancellation after
      // that point is left to the wrapped async call, and the same holds for each async method
      // below.
      cancellationToken.ThrowIfCancellationRequested();
      return await _nHibernateQuery.ExecuteUpdateAsync(cancellationToken);
    }

    public IList List()
    {
      return _nHibernateQuery.List();
    }

    public async Task<IList> ListAsync(
      CancellationToken cancellationToken = default)
    {
      cancellationToken.ThrowIfCancellationRequested();
      return await _nHibernateQuery.ListAsync(cancellationToken);
    }

    public IList<T> List<T>()
    {
      return _nHibernateQuery.List<T>();
    }

    public async Task<IList<T>> ListAsync<T>(
      CancellationToken cancellationToken = default)
    {
      cancellationToken.ThrowIfCancellationRequested();
      return await _nHibernateQuery.ListAsync<T>(cancellationToken);
    }

    public T UniqueResult<T>()
    {
      return _nHibernateQuery.UniqueResult<T>();
    }

    public async Task<T> UniqueResultAsync<T>(
      CancellationToken cancellationToken = default)
    {
      cancellationToken.ThrowIfCancellationRequested();
      return await _nHibernateQuery.UniqueResultAsync<T>(cancellationToken);
    }

    public void SetParameter(
      string name,
      object value)
    {
      // Any ICollection, arrays included, is bound with SetParameterList so it can expand into a
      // list; a string is not an ICollection and is bound as a single value.
      ICollection list = value as ICollection;
      if (list != null)
      {
        _nHibernateQuery.SetParameterList(name, list);
        return;
      }

      _nHibernateQuery.SetParameter(name, value);
    }

    public void SetMaxResults(
      int maxResults)
    {
      _nHibernateQuery.SetMaxResults(maxResults);
    }

    public void SetFirstResult(
      int firstResult)
    {
      _nHibernateQuery.SetFirstResult(firstResult);
    }

    /// <summary>
    /// Only Normal turns caching on; None and every other mode leave the query as it is.
    /// </summary>
    public void SetCacheMode(
      CacheMode cacheMode)
    {
      // if None is given, then do nothing
      if (cacheMode != CacheMode.None)
      {
        switch (cacheMode)
        {
          case CacheMode.Normal:
            // Normal both marks the query cacheable and sets NHibernate's Normal cache mode.
            _nHibernateQuery.SetCacheable(true);
            _nHibernateQuery.SetCacheMode(NHibernate.CacheMode.Normal);
            break;
        }
      }
    }

    public void SetCacheRegion(
      string cacheRegion)
    {
      // Null or empty region names throw ArgumentException before anything reaches NHibernate.
      if (string.IsNullOrEmpty(cacheRegion))
      {
        throw new ArgumentException("cacheRegion is required");
      }

      _nHibernateQuery.SetCacheRegion(cacheRegion);
    }

    #endregion
  }
}
