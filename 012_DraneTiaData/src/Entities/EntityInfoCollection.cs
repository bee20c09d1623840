using System;
using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Collection for information about entity types.
    /// </summary>
    public class EntityInfoCollection : IEnumerable<IEntityInfo>
    {
        /// <summary>
        /// Creates a new instance of EntityInfoCollection
        /// </summary>
        /// <param name="entities">Entities</param>
        /// <exception cref="ArgumentNullException">For entities == null</exception>
        public EntityInfoCollection(ICollection<IEntityInfo> entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            _entityNames = new Dictionary<string, IEntityInfo>();
            _entityTypes = new Dictionary<Type, IEntityInfo>();

            foreach (var ei in entities)
            {
                // Dictionary.Add throws ArgumentException on a duplicate name or type, so two
                // entities sharing a simple class name from different namespaces cannot be added
                // together.
                _entityNames.Add(ei.Name, ei);
                _entityTypes.Add(ei.EntityType, ei);
            }
        }

        /// <summary>
        /// Gets information about an entity with selected name
        /// </summary>
        /// <param name="entityName">Entity name</param>
        /// <returns></returns>
        public IEntityInfo GetEntityInfoByName(string entityName)
        {
            // A null entityName makes ContainsKey throw ArgumentNullException. An unknown name
            // returns null rather than throwing.
            if (_entityNames.ContainsKey(entityName))
            {
                return _entityNames[entityName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets information about an entity with a selected type. If not exact match is found, 
        /// base types are recursively tested until a match is found.
        /// </summary>
        /// <param name="entityType">Entity type</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">For entityType == null</exception>
        public IEntityInfo GetEntityInfoByType(Type entityType)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            // Falls back to the nearest registered base type, so a proxy or subclass of a
            // registered entity resolves to the base entity's info; if no ancestor is registered,
            // the result is null.
            while (entityType != null && !_entityTypes.ContainsKey(entityType))
            {
                entityType = entityType.BaseType;
            }
            
            if (entityType == null)
            {
                return null;
            }
            else
            {
                return _entityTypes[entityType];
            }
        }

        /// <summary>
        /// Gets the number of stored entities
        /// </summary>
        public int Count
        {
            get
            {
                return _entityNames.Count;
            }
        }

        public IEnumerator<IEntityInfo> GetEnumerator()
        {
            // Enumerates through the name dictionary; the order is not guaranteed and is not the
            // insertion order.
            foreach (var e in _entityNames)
            {
                yield return e.Value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private Dictionary<string, IEntityInfo> _entityNames;
        private Dictionary<Type, IEntityInfo> _entityTypes;
    }
}
