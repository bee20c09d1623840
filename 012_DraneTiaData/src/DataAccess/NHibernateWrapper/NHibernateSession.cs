/*
 * Wraps one NHibernate session behind the program's session interface. It forwards loads, queries,
 * saves and deletes, creates entities through IEntityFactory, and cascades attach and detach along
 * detail-set collections. Transactions nest by counting: only the outermost BeginTransaction opens
 * a real NHibernate transaction, and commit or rollback reach it only when the count is back at
 * one. A rollback at any depth marks the whole nesting, so later commits throw. Each
 * NHibernateTransaction handle calls back into the private commit and rollback methods, and
 * disposing a handle that was neither committed nor rolled back rolls it back.
 */
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;

using NHibernate;
using NHibernate.Linq;

using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
    public sealed class NHibernateSession : Sessions.ISession
    {
        NHibernate.ISession _nHibernateSession;
        IEntityFactory _entityFactory;
        /// <summary>
        /// Optional reference released together with the session in Dispose; it may be null.
        /// </summary>
        IDisposable _sessionFactoryCacheReference;
        IEntityList _entityList;

        /// <summary>
        /// The single real NHibernate transaction shared by all nested handles; null while no
        /// handle is open.
        /// </summary>
        NHibernate.ITransaction _currentTransaction;
        /// <summary>
        /// Number of open transaction handles. Commit and rollback act on the real transaction only
        /// when it is 1, and the real transaction is disposed when it reaches 0.
        /// </summary>
        int _transactionCount;
        /// <summary>
        /// Set by a rollback at any depth and cleared only when a new real transaction begins;
        /// while set, commits throw.
        /// </summary>
        bool _transactionRolledBack;
        /// <summary>
        /// Set by Dispose and never cleared; ValidateDisposed checks it.
        /// </summary>
        bool _diposed;

        public NHibernateSession(NHibernate.ISession session, IEntityFactory entityFactory, IDisposable sessionFactoryCacheReference, IEntityList entityList)
        {
            if (session == null)
                throw new ArgumentNullException("session");

            if (entityFactory == null)
                throw new ArgumentNullException("entityFactory");

            if (entityList == null)
                throw new ArgumentNullException("entityList");

            _nHibernateSession = session;
            _entityFactory = entityFactory;
            _sessionFactoryCacheReference = sessionFactoryCacheReference;
            _entityList = entityList;
            BlockPreFlush = false;
        }

        internal NHibernate.ISession InternalNHibernateSession
        {
            get { return _nHibernateSession; }
        }

        #region ISession Members

        public void Save()
        {
            ValidateDisposed();

            _nHibernateSession.Flush();

        }

        public async Task SaveAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            await _nHibernateSession.FlushAsync(cancellationToken);
        }

        public T Load<T>(Guid id)
        {
            // NHibernate Load may return an uninitialized proxy without reading the database. A
            // missing row then surfaces as an exception when the proxy is first used, not here.
            return _nHibernateSession.Load<T>(id);
        }

        public async Task<T> LoadAsync<T>(Guid id, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await _nHibernateSession.LoadAsync<T>(id, cancellationToken);
        }

        public T Load<T>(object id)
        {
            ValidateDisposed();

            return _nHibernateSession.Load<T>(id);
        }

        public async Task<T> LoadAsync<T>(object id, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            return await _nHibernateSession.LoadAsync<T>(id, cancellationToken);
        }

        public T Get<T>(Guid id)
        {
            // Unlike Load, NHibernate Get reads the row or the session cache and returns null when
            // no row has this id.
            return _nHibernateSession.Get<T>(id);
        }

        public async Task<T> GetAsync<T>(Guid id, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            return await _nHibernateSession.GetAsync<T>(id, cancellationToken);
        }

        public T Get<T>(object id)
        {
            ValidateDisposed();

            return _nHibernateSession.Get<T>(id);
        }

        public async Task<T> GetAsync<T>(object id, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            return await _nHibernateSession.GetAsync<T>(id, cancellationToken);
        }

        public void Add(object entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            ValidateDisposed();

            _nHibernateSession.Save(entity);
        }

        public async Task AddAsync(object entity, CancellationToken cancellationToken = default)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            await _nHibernateSession.SaveAsync(entity, cancellationToken);
        }

        public void Attach(object entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            ValidateDisposed();

            // The root entity is attached first, then each detail-set element that has a non-empty
            // key. Each element goes through Attach again, so deeper detail sets are reached
            // recursively.
            _nHibernateSession.SaveOrUpdate(entity);
            CascadeAttach(entity);
        }

        public async Task AttachAsync(object entity, CancellationToken cancellationToken = default)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            await _nHibernateSession.SaveOrUpdateAsync(entity, cancellationToken);
            await CascadeAttachAsync(entity, cancellationToken);
        }

        public void Detach(object entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            ValidateDisposed();

            // The details are detached before the root, while the detail collection can still be
            // read through the session.
            CascadeDetach(entity);
            _nHibernateSession.Evict(entity);
        }

        public async Task DetachAsync(object entity, CancellationToken cancellationToken = default)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            // Follows the same order as Detach: details first, then the root is evicted.
            await CascadeDetachAsync(entity, cancellationToken);
            await _nHibernateSession.EvictAsync(entity, cancellationToken);
        }

        public void Remove(object entity)
        {
            ValidateDisposed();

            _nHibernateSession.Delete(entity);
        }

        public async Task RemoveAsync(object entity, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            await _nHibernateSession.DeleteAsync(entity, cancellationToken);
        }

        public void Reset()
        {
            ValidateDisposed();

            // NHibernate Clear evicts every entity from the session and drops pending changes
            // without flushing them.
            _nHibernateSession.Clear();
        }

        public T CreateEntity<T>()
        {
            ValidateDisposed();

            // The factory throws ArgumentException for an unregistered T, so the cast is reached
            // only for registered types.
            return (T) _entityFactory.Instantiate(typeof(T));
        }

        public IQueryable<T> Query<T>()
        {
            return Query<T>(CacheMode.None, null);
        }

        public IQueryable<T> Query<T>(CacheMode cacheMode)
        {
            return Query<T>(cacheMode, null);
        }

        public IQueryable<T> Query<T>(CacheMode cacheMode, string cacheRegion)
        {
            // A region is meaningful only with caching. For example, (CacheMode.None, "orders")
            // throws here, while (CacheMode.None, null) or an empty string is accepted.
            if (cacheMode == CacheMode.None && !string.IsNullOrEmpty(cacheRegion))
                throw new ArgumentException("A cacheregion can't be used with CacheMode.None");

            ValidateDisposed();

            var query = (IQueryable<T>) _nHibernateSession.Query<T>();

            // Any mode other than None is mapped to NHibernate CacheMode.Normal with the query
            // marked cacheable. An empty region becomes null, which means the default region.
            if (cacheMode != CacheMode.None)
                query = query.WithOptions(o => o.SetCacheable(true).SetCacheMode(NHibernate.CacheMode.Normal).
                    SetCacheRegion(string.IsNullOrEmpty(cacheRegion) ? null : cacheRegion));

            return query;
        }

        public Queries.IQuery Query(string queryString)
        {
            ValidateDisposed();

            // The HQL string goes to NHibernate CreateQuery and is wrapped in the program's query
            // type.
            return new Queries.Query(_nHibernateSession.CreateQuery(queryString));
        }

        public Sessions.ITransaction BeginTransaction()
        {
            ValidateDisposed();

            // Only the first of several nested BeginTransaction calls opens a real transaction;
            // later calls only raise the count.
            if (_currentTransaction == null)
            {
                _currentTransaction = _nHibernateSession.BeginTransaction();
                // Resets the count and the rolled-back mark when a new real transaction starts, in
                // case an earlier nesting left them out of step.
                _transactionCount = 0;
                _transactionRolledBack = false;
            }

            // Trace with three nested begins: the count reaches 3. The first commit sees 3 and
            // only closes, leaving 2. The next sees 2 and closes, leaving 1. The outer commit sees
            // 1, commits the real transaction, and closing then disposes it at 0.
            _transactionCount++;

            return new NHibernateTransaction(this);
        }

        public bool HasChanges()
        {
            bool previousBlockPreFlush;
            bool result;

            ValidateDisposed();

            previousBlockPreFlush = BlockPreFlush;
            // BlockPreFlush is raised only while IsDirty runs, and the finally block restores the
            // earlier value even if IsDirty throws or the call is nested.
            BlockPreFlush = true;
            try
            {
                result = _nHibernateSession.IsDirty();
            }
            finally
            {
                BlockPreFlush = previousBlockPreFlush;
            }

            return result;
        }

        public async Task<bool> HasChangesAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            bool previousBlockPreFlush = BlockPreFlush;
            BlockPreFlush = true;
            try
            {
                return await _nHibernateSession.IsDirtyAsync(cancellationToken);
            }
            finally
            {
                BlockPreFlush = previousBlockPreFlush;
            }
        }

        #endregion
        #region Package private methods
        /// <summary>
        /// Set only by HasChanges and HasChangesAsync within this class; other code in the assembly
        /// can read it.
        /// </summary>
        internal bool BlockPreFlush { get; private set; }

        #endregion
        #region Transaction management

        void CloseTransaction()
        {
            _transactionCount--;
            if (_transactionCount == 0)
            {
                // The finally block clears the field even if Dispose throws, so the next
                // BeginTransaction always starts a fresh real transaction.
                try
                {
                    _currentTransaction.Dispose();
                }
                finally
                {
                    _currentTransaction = null;
                }
            }
        }

        void CommitTransaction()
        {
            ValidateDisposed();

            // This throws before CloseTransaction, so the count is not lowered. The handle is not
            // marked committed, and its Dispose then rolls back, which lowers the count.
            if (_transactionRolledBack)
                throw new InvalidOperationException("The transaction is already rolled back.");

            if (_transactionCount == 1)
                _currentTransaction.Commit();

            CloseTransaction();
        }

        async Task CommitTransactionAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            if (_transactionRolledBack)
                throw new InvalidOperationException("The transaction is already rolled back.");

            if (_transactionCount == 1)
                await _currentTransaction.CommitAsync(cancellationToken);

            CloseTransaction();
        }

        void RollBackTransaction()
        {
            ValidateDisposed();

            // The mark is set at every depth. An inner rollback at count 2 only marks and closes;
            // the outer commit then throws, and the outer handle's Dispose performs the real
            // rollback.
            _transactionRolledBack = true;
            // WasRolledBack keeps the real transaction from being rolled back a second time.
            if (_transactionCount == 1 && !_currentTransaction.WasRolledBack)
                _currentTransaction.Rollback();

            CloseTransaction();
        }

        async Task RollBackTransactionAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            ValidateDisposed();

            _transactionRolledBack = true;
            if (_transactionCount == 1 && !_currentTransaction.WasRolledBack)
                await _currentTransaction.RollbackAsync(cancellationToken);

            CloseTransaction();
        }

        #endregion

        /// <summary>
        /// Only detail-set properties are followed. The collection is read as an IList, which the
        /// List created by the entity factory satisfies. Elements whose key is Guid.Empty are
        /// skipped, and an unregistered root type cascades nothing.
        /// </summary>
        void CascadeAttach(object entity)
        {
            IEntityInfo entityInfo = _entityList.Entities.GetEntityInfoByType(entity.GetType());
            if (entityInfo == null)
                return;

            foreach (IEntityPropertyInfo propertyInfo in entityInfo.EntityProperties)
            {
                if (propertyInfo.DetailSet != null)
                {
                    IList detailCollection = (IList) propertyInfo.GetValue(entity);
                    if (detailCollection != null)
                    {
                        foreach (object element in detailCollection)
                        {
                            if (GetPkey(element) != Guid.Empty)
                                Attach(element);
                        }
                    }
                }
            }
        }

        async Task CascadeAttachAsync(object entity, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            IEntityInfo entityInfo = _entityList.Entities.GetEntityInfoByType(entity.GetType());
            if (entityInfo == null)
                return;

            foreach (IEntityPropertyInfo propertyInfo in entityInfo.EntityProperties)
            {
                if (propertyInfo.DetailSet != null)
                {
                    IList detailCollection = (IList) propertyInfo.GetValue(entity);
                    if (detailCollection != null)
                    {
                        foreach (object element in detailCollection)
                        {
                            if (GetPkey(element) != Guid.Empty)
                                await AttachAsync(element, cancellationToken);
                        }
                    }
                }
            }
        }

        void CascadeDetach(object entity)
        {
            IEntityInfo entityInfo = _entityList.Entities.GetEntityInfoByType(entity.GetType());
            if (entityInfo == null)
                return;

            foreach (IEntityPropertyInfo propertyInfo in entityInfo.EntityProperties)
            {
                if (propertyInfo.DetailSet != null)
                {
                    IList detailCollection = (IList) propertyInfo.GetValue(entity);
                    if (detailCollection != null)
                    {
                        foreach (object element in detailCollection)
                        {
                            if (GetPkey(element) != Guid.Empty)
                                Detach(element);
                        }
                    }
                }
            }
        }

        async Task CascadeDetachAsync(object entity, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            IEntityInfo entityInfo = _entityList.Entities.GetEntityInfoByType(entity.GetType());
            if (entityInfo == null)
                return;

            foreach (IEntityPropertyInfo propertyInfo in entityInfo.EntityProperties)
            {
                if (propertyInfo.DetailSet != null)
                {
                    IList detailCollection = (IList) propertyInfo.GetValue(entity);
                    if (detailCollection != null)
                    {
                        foreach (object element in detailCollection)
                        {
                            if (GetPkey(element) != Guid.Empty)
                                await DetachAsync(element, cancellationToken);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The element type must be registered and have a primary-key property that holds a Guid.
        /// First throws when no property has the PrimaryKey kind, and the unboxing cast throws for
        /// any other key type.
        /// </summary>
        Guid GetPkey(object entity)
        {
            return (Guid) _entityList.Entities.GetEntityInfoByType(entity.GetType()).EntityProperties.
                Where(p => p.PropertyKind == PropertyKind.PrimaryKey).First().GetValue(entity);
        }

        #region Object methods

        /// <summary>
        /// True only while Dispose is running.
        /// </summary>
        public bool Disposing { get; private set; }

        public void Dispose()
        {
            // The null checks make a second Dispose call do nothing more, and after the first call
            // ValidateDisposed throws in the members that call it.
            Disposing = true;
            _diposed = true;

            if (_nHibernateSession != null)
                _nHibernateSession.Dispose();
            _nHibernateSession = null;

            if (_sessionFactoryCacheReference != null)
                _sessionFactoryCacheReference.Dispose();
            _sessionFactoryCacheReference = null;

            Disposing = false;
        }

        void ValidateDisposed()
        {
            if (_diposed)
                throw new ObjectDisposedException("Session");
        }
        #endregion

        /// <summary>
        /// One handle is returned per BeginTransaction. Its flags record whether this handle
        /// committed or rolled back, which decides what its Dispose does.
        /// </summary>
        sealed class NHibernateTransaction : Sessions.ITransaction
        {
            NHibernateSession _session;
            bool _committed;
            bool _rolledBack;
            bool _disposed;

            public NHibernateTransaction(NHibernateSession session)
            {
                _session = session;
            }

            public void Commit()
            {
                if (_disposed)
                    throw new ObjectDisposedException(GetType().ToString());

                // Marked committed only after the call, so Dispose rolls back if the commit
                // throws.
                _session.CommitTransaction();
                _committed = true;
            }

            public async Task CommitAsync(CancellationToken cancellationToken = default)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (_disposed)
                    throw new ObjectDisposedException(GetType().ToString());

                await _session.CommitTransactionAsync(cancellationToken);
                _committed = true;
            }

            public void Rollback()
            {
                if (_disposed)
                    throw new ObjectDisposedException(GetType().ToString());

                _session.RollBackTransaction();
                // As with Commit, the flag is set only after the session call returns, so a
                // throwing rollback is retried by Dispose.
                _rolledBack = true;
            }

            public async Task RollbackAsync(CancellationToken cancellationToken = default)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (_disposed)
                    throw new ObjectDisposedException(GetType().ToString());

                await _session.RollBackTransactionAsync(cancellationToken);
                _rolledBack = true;
            }

            public void Dispose()
            {
                if (!_disposed)
                {
                    try
                    {
                        // A handle left open, for example because a commit threw, is rolled back
                        // here so the nesting count still drops.
                        if (!_committed && !_rolledBack)
                            Rollback();
                    }
                    finally
                    {
                        // The handle is marked disposed even if the rollback throws, so a second
                        // Dispose does not retry it.
                        _disposed = true;
                    }
                }
            }
        }
    }
}
