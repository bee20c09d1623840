/*
 * Indexes an entity's properties by name for lookup and enumeration. Names must be unique, because
 * Dictionary.Add throws ArgumentException for a second property with the same name. Enumeration
 * yields the values in dictionary order, which is not guaranteed to match the input order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Data.Entities
{
    public class EntityPropertyInfoCollection : IEnumerable<IEntityPropertyInfo>
    {
        private Dictionary<string, IEntityPropertyInfo> _entityPropertyNames;

        public EntityPropertyInfoCollection(ICollection<IEntityPropertyInfo> entityProperties)
        {
            if (entityProperties == null)
            {
                throw new ArgumentNullException(nameof(entityProperties));
            }

            _entityPropertyNames = new Dictionary<string, IEntityPropertyInfo>();

            foreach (IEntityPropertyInfo entityProperty in entityProperties)
            {
                _entityPropertyNames.Add(entityProperty.Name, entityProperty);
            }
        }

        /// <summary>
        /// Returns null instead of throwing for an unknown name; the callers in EntityManager turn
        /// that null into their own exceptions.
        /// </summary>
        public IEntityPropertyInfo GetEntityPropertyInfoByName(string entityPropertyName)
        {
            if (_entityPropertyNames.ContainsKey(entityPropertyName))
            {
                return _entityPropertyNames[entityPropertyName];
            }

            return null;
        }

        public int Count
        {
            get { return _entityPropertyNames.Count; }
        }

        public IEnumerator<IEntityPropertyInfo> GetEnumerator()
        {
            foreach (KeyValuePair<string, IEntityPropertyInfo> pair in _entityPropertyNames)
            {
                yield return pair.Value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
