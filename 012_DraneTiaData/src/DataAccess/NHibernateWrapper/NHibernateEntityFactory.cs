/*
 * Creates entity objects and fills in their unset collection and value-type properties, using
 * entity metadata read once from the entity list at construction. The public Instantiate and
 * Initialize look up the metadata for a type and throw ArgumentException when the type is not
 * registered. Both then reach the static Initialize, which sets up collections before value-type
 * defaults. A detail-set property gets an empty List of its item type, a one-to-many property gets
 * an empty HashSet, and a property that already holds a value is left untouched. CanInstantiate
 * uses the same lookup, so it answers true for exactly the types whose lookup succeeds.
 */
using DraneTia.Data.DataAccess.Cfg;
using DraneTia.Data.Entities;
using DraneTia.Data.ValueTypes;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace DraneTia.Data.DataAccess.NHibernateWrapper
{
    public class NHibernateEntityFactory : IEntityFactory
    {
        /// <summary>
        /// Metadata for every registered entity type, taken from the entity list at construction;
        /// every type lookup in this class goes through it.
        /// </summary>
        EntityInfoCollection _entities;

        public NHibernateEntityFactory(IEntityList entityList)
        {
            if (entityList == null)
                throw new ArgumentNullException("entityList");

            _entities = entityList.Entities;
        }

        public bool CanInstantiate(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            return GetEntityInfo(type) != null;
        }

        public object Instantiate(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            IEntityInfo entityInfo = GetEntityInfo(type);
            if (entityInfo == null)
                throw new ArgumentException(string.Format
                    (CultureInfo.CurrentCulture, "Type '{0}' is not a valid entity type.", type));

            return Instantiate(entityInfo);
        }

        public void Initialize(object entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            IEntityInfo entityInfo = GetEntityInfo(entity.GetType());
            if (entityInfo == null)
                throw new ArgumentException(string.Format
                    (CultureInfo.CurrentCulture, "Type '{0}' is not a valid entity type.", entity.GetType()));

            Initialize(entity, entityInfo);
        }

        static object Instantiate(IEntityInfo entityInfo)
        {
            object entity;

            // The entity type needs a constructor that Activator.CreateInstance can call without
            // arguments. The new object then goes through the same initialization as an entity
            // passed to the public Initialize.
            entity = Activator.CreateInstance(entityInfo.EntityType);
            Initialize(entity, entityInfo);

            return entity;
        }

        static void Initialize(object entity, IEntityInfo entityInfo)
        {
            InitializeCollections(entity, entityInfo);
            InitializeValueTypes(entity, entityInfo);
        }

        static void InitializeCollections(object entity, IEntityInfo entityInfo)
        {
            foreach (IEntityPropertyInfo propertyInfo in entityInfo.EntityProperties)
            {
                // DetailSet is tested first, so a property that carries both settings gets a List
                // and not a HashSet.
                if (propertyInfo.DetailSet != null)
                    IntializeDetailSetCollection(entity, propertyInfo);
                else if (propertyInfo.OneToMany != null)
                    InitializeOneTomanyCollection(entity, propertyInfo);
            }
        }

        static void IntializeDetailSetCollection(object entity, IEntityPropertyInfo propertyInfo)
        {
            Type entityType;
            object list;

            // Returns early when the property already holds a collection, so calling Initialize
            // again on a loaded entity keeps its existing items.
            if (propertyInfo.GetValue(entity) != null)
                return;

            // The element type comes from the declared property type, and the new List is closed
            // over it at runtime. For example, a property whose item type is Order receives a
            // List<Order>.
            entityType = TypeHelper.GetListItemType(propertyInfo.Type);
            list = Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
            propertyInfo.SetValue(entity, list);
        }

        static void InitializeOneTomanyCollection(object entity, IEntityPropertyInfo propertyInfo)
        {
            Type entityType;
            object hashSet;

            if (propertyInfo.GetValue(entity) != null)
                return;

            entityType = TypeHelper.GetListItemType(propertyInfo.Type);
            // One-to-many properties get a HashSet of the item type, built the same way as the
            // detail-set List.
            hashSet = Activator.CreateInstance(typeof(HashSet<>).MakeGenericType(entityType));
            propertyInfo.SetValue(entity, hashSet);
        }

        static void InitializeValueTypes(object entity, IEntityInfo entityInfo)
        {
            Type baseType;

            foreach (IEntityPropertyInfo propertyInfo in entityInfo.EntityProperties)
            {
                // Only non-nullable properties that are still null and whose type ValueTypeHelper
                // recognises are filled in; baseType is the out result of that check.
                if (!propertyInfo.Nullable && propertyInfo.GetValue(entity) == null &&
                    ValueTypeHelper.GetTypeOfValueType(propertyInfo.Type, out baseType))
                {
                    // The type arguments are known only at runtime, so the public static Default
                    // member of the closed ValueType<baseType, propertyType> is invoked by
                    // reflection.
                    object defaultIdentity = typeof(ValueType<,>).MakeGenericType(baseType, propertyInfo.Type).
                        InvokeMember("Default", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static,
                            null, null, null, CultureInfo.InvariantCulture);
                    propertyInfo.SetValue(entity, defaultIdentity);
                }
            }
        }

        /// <summary>
        /// Returns null for an unregistered type; each caller decides whether that is an answer
        /// (CanInstantiate) or an error.
        /// </summary>
        IEntityInfo GetEntityInfo(Type type)
        {
            return _entities.GetEntityInfoByType(type);
        }
    }
}
