/*
 * Hooks into NHibernate's session lifecycle to enable filters, keep entity state current, add new
 * detail entities and validate before a flush. SetSession turns on each enabled filter from the
 * filter provider and binds its parameters. PreFlush walks the flushed entities and, through their
 * detail sets, their detail entities, adds those with an empty Guid key to the session, and hands
 * the whole set to the validator. For entities implementing IUpdateOnSave, OnSave and OnFlushDirty
 * call Update and copy the refreshed values into NHibernate's state arrays. OnDelete records
 * deleted ids so later walks skip those entities; OnSave removes an id again, and
 * AfterTransactionCompletion clears the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.DataAccess.Sessions;
using DraneTia.Data.Entities;
using NHibernate;
using NHibernate.Impl;
using NHibernate.SqlCommand;
using NHibernate.Type;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
  internal class Interceptor
        : EmptyInterceptor
    {
		#region Member consts, data

    private IValidator _validator;
		/// <summary>
		/// Delay in milliseconds that OnPrepareStatement sleeps before each SQL statement is
		/// prepared; zero or negative means no delay.
		/// </summary>
		private int _sqlStatementPreparationSlowDown;
		private IEntityFactory _entityFactory;
		/// <summary>
		/// Null when the factory passed in is not a SessionFactoryImpl; only Instantiate depends on
		/// it, and it throws in that case.
		/// </summary>
		private SessionFactoryImpl _sessionFactory;
		private IEntityList _entityList;
    private IFilterProvider _filterProvider;
    /// <summary>
    /// Ids of entities deleted through OnDelete in the current transaction; List.Contains compares
    /// with Equals, so boxed Guid keys match by value.
    /// </summary>
    private List<object> _deletedIds;
    /// <summary>
    /// True while PreFlush runs, so a nested PreFlush call returns at once instead of walking and
    /// validating again.
    /// </summary>
    private bool _inPreFlush;

    #endregion

		#region Construction

		public Interceptor(
      IValidator validator, 
      IEntityFactory entityFactory, 
      NHibernate.ISessionFactory sessionFactory, 
			IEntityList entityList, 
      int sqlStatementPreparationSlowDown, 
      IFilterProvider filterProvider)
		{
			if (validator == null)
			{
				throw new ArgumentNullException(nameof(validator));
			}

			if (entityFactory == null)
			{
				throw new ArgumentNullException(nameof(entityFactory));
			}

			if (sessionFactory == null)
			{
				throw new ArgumentNullException(nameof(sessionFactory));
			}

			if (entityList == null)
			{
				throw new ArgumentNullException(nameof(entityList));
			}

      if (filterProvider == null)
      {
        throw new ArgumentNullException(nameof(filterProvider));
      }

      _validator = validator;
			_entityFactory = entityFactory;
			// The as-cast leaves null for any other ISessionFactory implementation rather than
			// failing here.
			_sessionFactory = sessionFactory as SessionFactoryImpl;
			_entityList = entityList;
			_sqlStatementPreparationSlowDown = sqlStatementPreparationSlowDown;
      _filterProvider = filterProvider;
      _deletedIds = new List<object>();
		}

		/// <summary>
		/// Must be assigned before any flush or delete: PreFlush, OnFlushDirty and CascadeSave
		/// dereference it without a null check, and OnDelete passes it to the validator.
		/// </summary>
		public NHibernateSession Session { get; set; }

		#endregion

		#region Overrides of EmptyInterceptor

		/// <summary>
		/// Runs when the interceptor is bound to a session; enabled filter definitions become
		/// active NHibernate filters on that session, so later queries are restricted by them.
		/// </summary>
		public override void SetSession(NHibernate.ISession session)
		{
			if (session == null)
			{
				throw new ArgumentNullException(nameof(session));
			}

      // what is enabled, apply it as a restriction to search
      foreach (FilterDefinition filter in _filterProvider.FilterDefinitions)
      {
        if (filter.IsEnabled)
        {
          IDictionary<string, object> parameters = _filterProvider.GetParameterValues(filter);
          IFilter enabledFilter = session.EnableFilter(filter.FilterName);
          foreach (KeyValuePair<string, object> parameter in parameters)
          {
            // Guid collections go through SetParameterList so the filter can expand them into a
            // list; any other value, including collections of other element types, is bound as a
            // single parameter.
            ICollection<Guid> value = parameter.Value as ICollection<Guid>;
            if (value != null)
            {
              enabledFilter.SetParameterList(parameter.Key, value);
            }
            else
            {
              enabledFilter.SetParameter(parameter.Key, parameter.Value);
            }
          }
        }
      }
    }

		public override void PreFlush(
      ICollection entities)
		{
			if (entities == null)
			{
				throw new ArgumentNullException(nameof(entities));
			}

      if (_inPreFlush)
      {
        return;
      }

      // A blocked session skips everything here, including base.PreFlush.
      if (Session.BlockPreFlush)
      {
        return;
      }

		  try
		  {
		    _inPreFlush = true;

		    // Skipped while the session is disposing, for an empty batch, or when the session
		    // reports no changes; base.PreFlush still runs in those cases.
		    if (!Session.Disposing && entities.Count > 0 && Session.HasChanges())
		    {
		      // Order matters: the graph is collected first, CascadeSave then adds new detail
		      // entities to the session, and only then is the whole set validated.
		      IList updateEntities = GetUpdateEntities(entities);
		      CascadeSave(entities, updateEntities);

		      _validator.Validate(updateEntities);
		    }

        base.PreFlush(entities);
      }
		  finally
		  {
		    // Reset in finally so an exception from the cascade or the validator does not leave
		    // the guard set and make every later PreFlush return early.
		    _inPreFlush = false;
		  }
		}

    public override SqlString OnPrepareStatement(
      SqlString sql)
    {
      if (_sqlStatementPreparationSlowDown > 0)
      {
        Thread.Sleep(_sqlStatementPreparationSlowDown);
      }

      return base.OnPrepareStatement(sql);
    }

    public override void OnDelete(
			object entity,
			object id,
			object[] state,
			string[] propertyNames,
			IType[] types)
		{
			if (entity == null)
			{
				throw new ArgumentNullException(nameof(entity));
			}

			// Validation runs first; if it throws, base is not called and the id is not recorded.
			_validator.ValidateDeletion(Session, entity.GetType(), id);
			base.OnDelete(entity, id, state, propertyNames, types);
			// Recorded so AddUpdateEntity leaves this entity and its details out of later PreFlush
			// walks until the transaction completes.
			_deletedIds.Add(id);
		}

    public override bool OnSave(object entity, object id, object[] state, string[] propertyNames, IType[] types)
    {
      if (state == null)
      {
				throw new ArgumentNullException(nameof(state));
      }

      if (propertyNames == null)
      {
				throw new ArgumentNullException(nameof(propertyNames));
			}

			// update onsave code
      IUpdateOnSave updateOnSaveEntity = entity as IUpdateOnSave;

      if (updateOnSaveEntity != null)
      {
        updateOnSaveEntity.Update();

        // if instance implements IUpdateOnSave, then clone the state. 
        // otherwise changes to the property update will not be saved
        Type type = entity.GetType();
        for (int n = 0; n < propertyNames.Length; n++)
        {
          PropertyInfo property = type.GetProperty(propertyNames[n],
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
          // state and propertyNames are parallel arrays, so state[n] receives the value of the
          // property named propertyNames[n], read after Update has run.
          state[n] = property.GetValue(entity, null);
        }
      }
      bool shouldUpdate = base.OnSave(entity, id, state, propertyNames, types);
      // An id deleted earlier and saved again in the same transaction is no longer treated as
      // deleted.
      if (_deletedIds.Contains(id))
      {
        _deletedIds.Remove(id);
      }
      return shouldUpdate;
    }

    public override bool OnFlushDirty(object entity, object id, object[] currentState, object[] previousState, string[] propertyNames, NHibernate.Type.IType[] types)
    {
      if (currentState == null)
      {
				throw new ArgumentNullException(nameof(currentState));
      }

      if (propertyNames == null)
      {
				throw new ArgumentNullException(nameof(propertyNames));
			}

      // While disposing or blocked, Update is not called and the state goes to base unchanged.
      if (Session.Disposing || Session.BlockPreFlush)
      {
        return base.OnFlushDirty(entity, id, currentState, previousState, propertyNames, types);
      }

			// update onsave code
      IUpdateOnSave updateOnSaveEntity = entity as IUpdateOnSave;

      // if update on save, set current state
      if (updateOnSaveEntity != null)
      {
        updateOnSaveEntity.Update();
        Type type = entity.GetType();
        for (int n = 0; n < propertyNames.Length; n++)
        {
          PropertyInfo property = type.GetProperty(propertyNames[n], 
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
          // Any property whose type is assignable to IEnumerable, such as a collection or a
          // string, keeps the value already in currentState.
          if (typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
          {
            continue;
          }

          currentState[n] = property.GetValue(entity, null);
        }
      }

      return base.OnFlushDirty(entity, id, currentState, previousState, propertyNames, types);
    }

    public override object Instantiate(
      string clazz,
      object id)
    {
      // Instantiation needs the concrete factory to look up entity persisters.
      if (_sessionFactory == null)
      {
        throw new InvalidOperationException(
          "entity instantiation is not supported when the session factory is no a genuine NHibernate session factory.");
      }

      NHibernate.Persister.Entity.IEntityPersister entityPersister = _sessionFactory.GetEntityPersister(clazz);
      if (entityPersister == null)
      {
        // Returns null when no persister is found for the class name.
        return null;
      }

      object entity = entityPersister.Instantiate(id);

      // The entity factory sets up each instance NHibernate creates before it is handed back for
      // loading.
      _entityFactory.Initialize(entity);

      return entity;
    }

    public override void AfterTransactionCompletion(
      NHibernate.ITransaction tx)
    {
      base.AfterTransactionCompletion(tx);
      // Cleared whatever the outcome, since tx is not inspected, so deleted ids do not carry over
      // into the next transaction.
      _deletedIds.Clear();
    }

    #endregion
    #region Private implementation

    /// <summary>
    /// Adds to the session the entities gathered by GetUpdateEntities that were not already in the
    /// flushed collection and still have an empty Guid key; ArrayList.Contains compares with
    /// Equals.
    /// </summary>
    private void CascadeSave(ICollection dirtyEntities, IList updateEntities)
    {
      ArrayList entities = new ArrayList(dirtyEntities);
      foreach (object entity in updateEntities)
      {
        if (!entities.Contains(entity))
        {
          object pkey = GetPkey(entity, _entityList.Entities.GetEntityInfoByType(entity.GetType()));
          Guid? idAsGuid = pkey as Guid?;
          // A null or non-Guid key fails this check and throws.
          if (!(pkey is Guid))
          {
            throw new InvalidOperationException("Only Guid supported in cascade save operation.");
          }

          // A non-empty key means the entity already has an identity, so it is left alone; e.g. a
          // detail reached only through its parent's detail set is added when its key is
          // Guid.Empty and skipped when a Guid is assigned.
          if (idAsGuid != Guid.Empty)
          {
            continue;
          }

          Session.Add(entity);
        }
      }
    }

    private IList GetUpdateEntities(ICollection entities)
    {
      List<object> updateEntities = new List<object>();

      // Iterates over a copy, so the walk does not enumerate the caller's collection directly.
      foreach (object entity in new ArrayList(entities))
      {
        AddUpdateEntity(updateEntities, entity);
      }

      return updateEntities;
    }

    /// <summary>
    /// Recursive depth-first walk: a deleted entity is skipped together with its details, otherwise
    /// it is added and each detail-set property is followed.
    /// </summary>
    private void AddUpdateEntity(IList updateEntities, object entity)
    {
      IEntityInfo info = _entityList.Entities.GetEntityInfoByType(entity.GetType());
      if (IsDeleted(entity, info))
      {
        return;
      }

      // Duplicates are not added again, but detail sets are still followed for an entity already
      // in the list.
      if (!updateEntities.Contains(entity))
      {
        updateEntities.Add(entity);
      }

      foreach (IEntityPropertyInfo property in info.EntityProperties)
      {
        if (property.DetailSet != null)
        {
          AddDetailUpdateEntities(updateEntities, entity, property);
        }
      }
    }

    private void AddDetailUpdateEntities(IList updateEntities, object entity, IEntityPropertyInfo property)
    {
      // The detail-set value is cast to IList; a null collection contributes nothing.
      IList detailEntities = (IList)property.GetValue(entity);
      if (detailEntities == null)
      {
        return;
      }

      foreach (object detailEntity in detailEntities)
      {
        AddUpdateEntity(updateEntities, detailEntity);
      }
    }

    private bool IsDeleted(object entity, IEntityInfo info)
    {
      object pkey = GetPkey(entity, info);
      return _deletedIds.Contains(pkey);
    }

    /// <summary>
    /// First throws InvalidOperationException when the entity info has no property of kind
    /// PrimaryKey.
    /// </summary>
    private static object GetPkey(object entity, IEntityInfo entityInfo)
    {
      // we need to find the property whose the pkey

      return
        entityInfo.EntityProperties.First(
          p => p.PropertyKind == PropertyKind.PrimaryKey).GetValue(entity);
    }

		#endregion
	}
}
