/*
 * Base for session factories that share one underlying session through a handler resolved from a
 * child dependency container under the Thread lifestyle. The handler holds the session and a use
 * count: CreateSession opens the session on first use and returns a wrapper whose disposal
 * decrements the count, closing the real session when the count reaches zero. GetCurrentSession
 * wraps the existing session without counting and refuses disposal. BeginTransaction takes a
 * counted session, starts a transaction, and wraps both so that disposal rolls back anything
 * neither committed nor rolled back. Subclasses supply the real session through
 * CreateSessionInternal, plus the schema and cache operations; disposing the factory disposes the
 * child container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.NHibernateWrapper;
using DraneTia.Data.DataAccess.Queries;
using DraneTia.Shared.Utility.DependencyInjection;

namespace DraneTia.Data.DataAccess.Sessions
{
  public abstract class SessionFactoryBase : ISessionFactory
  {
    #region Inner type: SessionWrapperBase

    /// <summary>
    /// Forwards every ISession member to the inner session; its Dispose disposes the inner session
    /// once and clears the field, so a second call does nothing.
    /// </summary>
    private abstract class SessionWrapperBase 
        : ISession
    {
      #region Member consts, data

      /// <summary>
      /// Protected so TransactedSessionWrapper's Dispose can dispose and clear it.
      /// </summary>
      protected ISession Session;

      #endregion

      #region Construction

      public SessionWrapperBase(
        ISession session)
      {
        Session = session;
      }

      #endregion

      #region Implementation of ISession

      // loading, getting entries

      public void Save()
      {
        Session.Save();
      }

      public Task SaveAsync(
        CancellationToken cancellationToken = default)
      {
        return Session.SaveAsync(cancellationToken);
      }

      public T Load<T>(
        Guid id)
      {
        return Session.Load<T>(id);
      }

      public Task<T> LoadAsync<T>(
        Guid id,
        CancellationToken cancellationToken = default)
      {
        return Session.LoadAsync<T>(id, cancellationToken);
      }

      public T Load<T>(
        object id)
      {
        return Session.Load<T>(id);
      }

      public Task<T> LoadAsync<T>(
        object id,
        CancellationToken cancellationToken = default)
      {
        return Session.LoadAsync<T>(id, cancellationToken);
      }

      public T Get<T>(
        Guid id)
      {
        return Session.Get<T>(id);
      }

      public Task<T> GetAsync<T>(
        Guid id,
        CancellationToken cancellationToken = default)
      {
        return Session.GetAsync<T>(id, cancellationToken);
      }

      public T Get<T>(
        object id)
      {
        return Session.Get<T>(id);
      }

      public Task<T> GetAsync<T>(
        object id,
        CancellationToken cancellationToken = default)
      {
        return Session.GetAsync<T>(id, cancellationToken);
      }

      // operations

      public void Add(
        object entity)
      {
        Session.Add(entity);
      }

      public Task AddAsync(
        object entity,
        CancellationToken cancellationToken = default)
      {
        return Session.AddAsync(entity, cancellationToken);
      }

      public void Attach(
        object entity)
      {
        Session.Attach(entity);
      }

      public Task AttachAsync(
        object entity,
        CancellationToken cancellationToken = default)
      {
        return Session.AttachAsync(entity, cancellationToken);
      }

      // remove from cache; unify identity
      public void Detach(
        object entity)
      {
        Session.Detach(entity);
      }

      public Task DetachAsync(
        object entity,
        CancellationToken cancellationToken = default)
      {
        return Session.DetachAsync(entity, cancellationToken);
      }

      public void Remove(
        object entity)
      {
        Session.Remove(entity);
      }

      public Task RemoveAsync(
        object entity,
        CancellationToken cancellationToken = default)
      {
        return Session.RemoveAsync(entity, cancellationToken);
      }

      public void Reset()
      {
        Session.Reset();
      }

      // query stuff

      public T CreateEntity<T>()
      {
        return Session.CreateEntity<T>();
      }

      public IQueryable<T> Query<T>()
      {
        return Session.Query<T>();
      }

      public IQueryable<T> Query<T>(
        CacheMode cacheMode)
      {
        return Session.Query<T>(cacheMode);
      }

      public IQueryable<T> Query<T>(
        CacheMode cacheMode,
        string cacheRegion)
      {
        return Session.Query<T>(cacheMode, cacheRegion);
      }

      public IQuery Query(
        string query)
      {
        return Session.Query(query);
      }

      public ITransaction BeginTransaction()
      {
        return Session.BeginTransaction();
      }

      public bool HasChanges()
      {
        return Session.HasChanges();
      }

      public Task<bool> HasChangesAsync(
        CancellationToken cancellationToken = default)
      {
        return Session.HasChangesAsync(cancellationToken);
      }

      // dispose

      public void Dispose()
      {
        if (Session != null)
        {
          Session.Dispose();
          Session = null;
        }
      }

      #endregion
    }

    #endregion

    #region Inner type: SessionWrapper

    /// <summary>
    /// Re-listing ISession makes interface calls to Dispose, such as a using block, map to this
    /// class's Dispose and not the base one, so disposal releases a use of the handler instead of
    /// disposing the shared session directly.
    /// </summary>
    private sealed class SessionWrapper
      : SessionWrapperBase, ISession
    {
      #region Member consts, data

      private PerRequestSessionHandler _sessionHandler;
      /// <summary>
      /// False for wrappers from GetCurrentSession, which did not increment UseCount and so must
      /// not decrement it.
      /// </summary>
      private bool _canDispose;

      #endregion

      #region Construction

      public SessionWrapper(
        PerRequestSessionHandler handler)
        : this(handler, true)
      {
      }

      public SessionWrapper(
        PerRequestSessionHandler handler,
        bool canDispose)
        : base(handler.Session)
      {
        _sessionHandler = handler;
        _canDispose = canDispose;
      }

      #endregion

      #region Implementation of IDisposable

      public void Dispose()
      {
        if (!_canDispose)
        {
          throw new InvalidOperationException("Disposing is not allowed for this instance.");
        }

        // Releases this wrapper's single use; the underlying session closes only when it was the
        // last one.
        _sessionHandler.CloseSession();
        _sessionHandler = null;
      }

      #endregion
    }

    #endregion

    #region Inner type: TransactedSessionWrapper

    /// <summary>
    /// The inner session comes from CreateSession, so disposing it goes through SessionWrapper and
    /// decrements the handler's use count.
    /// </summary>
    private sealed class TransactedSessionWrapper : SessionWrapperBase, ITransactedSession
    {
      #region Member consts, data

      private ITransaction _transaction;
      /// <summary>
      /// Commit and Rollback set their flag before calling the transaction, so at most one of them
      /// gets past the checks; if that call throws, the flag stays set and Dispose does not attempt
      /// a rollback.
      /// </summary>
      private bool _committed;
      private bool _rolledBack;

      #endregion

      #region Construction

      public TransactedSessionWrapper(
        ISession session,
        ITransaction transaction)
        : base(session)
      {
        _transaction = transaction;
      }

      #endregion

      #region Implementation of ITransactedSession

      // complete the transcation
      public void Commit()
      {
        if (_committed)
        {
          throw new InvalidOperationException("Already committed.");
        }

        if (_rolledBack)
        {
          throw new InvalidOperationException("Already rolledback.");
        }

        _committed = true;
        _transaction.Commit();
      }

      public async Task CommitAsync(
        CancellationToken cancellationToken = default)
      {
        cancellationToken.ThrowIfCancellationRequested();

        if (_committed)
        {
          throw new InvalidOperationException("Already committed.");
        }

        if (_rolledBack)
        {
          throw new InvalidOperationException("Already rolledback.");
        }

        _committed = true;
        await _transaction.CommitAsync(cancellationToken);
      }

      // undo a transaction
      public void Rollback()
      {
        if (_committed)
        {
          throw new InvalidOperationException("Already committed.");
        }

        if (_rolledBack)
        {
          throw new InvalidOperationException("Already rolledback.");
        }

        _rolledBack = true;
        _transaction.Rollback();
      }

      public async Task RollbackAsync(
        CancellationToken cancellationToken = default)
      {
        cancellationToken.ThrowIfCancellationRequested();

        if (_committed)
        {
          throw new InvalidOperationException("Already committed.");
        }

        if (_rolledBack)
        {
          throw new InvalidOperationException("Already rolledback.");
        }

        _rolledBack = true;
        await _transaction.RollbackAsync(cancellationToken);
      }

      #endregion

      #region Implementation of IDisposable

      public void Dispose()
      {
        try
        {
          // A transaction left open is rolled back on disposal, so a using block without Commit
          // discards its changes.
          if (!_committed && !_rolledBack)
          {
            _transaction.Rollback();
          }

          _transaction.Dispose();
          _transaction = null;
        }
        finally
        {
          // In finally so the session use is released even if the rollback or the transaction's
          // disposal throws.
          if (Session != null)
          {
            Session.Dispose();
          }
          Session = null;
        }
      }

      #endregion
    }

    #endregion

    #region Inner type: PerRequestSessionHandler

    /// <summary>
    /// Invariant: UseCount equals the number of counted wrappers not yet disposed. E.g. two
    /// CreateSession calls give 2; disposing one leaves the session open at 1; disposing the other
    /// reaches 0, disposes the session and clears it, and the next CreateSession opens a fresh one.
    /// </summary>
    private sealed class PerRequestSessionHandler
    {
      // allow counting usage in local context
      public ISession Session;
      public int UseCount;

      // closing session connection
      public void CloseSession()
      {
        // A call at zero does nothing, so extra releases cannot make the count negative.
        if (UseCount > 0)
        {
          UseCount--;

          if (UseCount == 0)
          {
            try
            {
              Session.Dispose();
            }
            finally
            {
              // Cleared even if Dispose throws, so the next CreateSession does not reuse a
              // half-closed session.
              Session = null;
            }
          }
        }
      }
    }

    #endregion

    #region Member data, functions

    /// <summary>
    /// Child container owned by this factory; it holds the handler registration and is disposed in
    /// Dispose(bool).
    /// </summary>
    private DependencyContainer _dependencyContainer;

    public abstract void CreateSchema();

    public abstract void DropSchema();

    public abstract void ClearCaches(
      IEnumerable<string> queryCacheRegions);

    // return a session object that pass it to all additional layers
    protected abstract ISession CreateSessionInternal();

    #endregion
    #region Construction & destruction

    protected SessionFactoryBase(
      IDataAccessConfiguration configuration)
    {
      if (configuration == null)
      {
        throw new ArgumentNullException(nameof(configuration));
      }

      Configuration = configuration;
      _dependencyContainer = new DependencyContainer();
      configuration.DependencyContainer.AddChildContainer(_dependencyContainer);
      // Registered under the name "sessionHandler" that the _sessionHandler property resolves on
      // each access.
      _dependencyContainer.AddComponent("sessionHandler", typeof(PerRequestSessionHandler), LifestyleType.Thread);
    }

    protected IDataAccessConfiguration Configuration { get; private set; }

    #endregion

    #region Private members

    private PerRequestSessionHandler _sessionHandler
    {
      get { return _dependencyContainer["sessionHandler"] as PerRequestSessionHandler; }
    }

    #endregion

    /// <summary>
    /// Reuses the handler's session when one is open, otherwise creates it, and counts one more use
    /// that the returned wrapper releases on Dispose.
    /// </summary>
    public ISession CreateSession()
    {
      PerRequestSessionHandler handler = _sessionHandler; // thread static variable; shared in scope of connection, will be different everytime you make a new call
      if (handler.Session == null)
      {
        handler.Session = CreateSessionInternal();
      }
      handler.UseCount++;
      return new SessionWrapper(handler);
    }

    public ISession GetCurrentSession()
    {
      // used to get a session that exists;  we check if it exists and if it doesnt we raise an exception 
      PerRequestSessionHandler handler = _sessionHandler;
      if (handler.Session == null)
      {
        throw new InvalidOperationException("Currently there is no open session.");
      }
      // Not counted, so this wrapper throws if disposed; the session stays owned by whoever called
      // CreateSession.
      return new SessionWrapper(handler, false);
    }

    // output: checks if there are existing sesssions
    public bool HasOpenSession
    {
      // True between the first CreateSession and the release of its last counted use.
      get { return _sessionHandler.Session != null; }
    }

    public ITransactedSession BeginTransaction()
    {
      // return this class with 2 specific properties to handle session object for transcation
      ITransactedSession session;
      ISession nhSession = null;
      ITransaction trans = null;

      // try and catch, if it fails it automatically goes to catch
      try
      {
        nhSession = CreateSession();

        trans = nhSession.BeginTransaction();

        session = new TransactedSessionWrapper(
          nhSession,
          trans);
      }
      catch
      {
        // On failure the transaction is disposed and the counted session released, so a failed
        // BeginTransaction does not leave the use count raised, and the original exception is
        // rethrown.
        if (trans != null)
        {
          trans.Dispose();
        }
        if (nhSession != null)
        {
          nhSession.Dispose();
        }

        throw;
      }
      return session;
    }

    // dispose session object and its dependencies with it
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(
      bool disposing)
    {
      // The disposing flag is not consulted; clearing the field makes repeated calls do nothing.
      if (_dependencyContainer != null)
      {
        _dependencyContainer.Dispose();
      }
      _dependencyContainer = null;
    }
  }
}
