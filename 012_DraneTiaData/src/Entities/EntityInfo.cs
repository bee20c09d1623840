using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Gets information about a business entity class.
    /// </summary>
    /// <seealso cref="IEntityInfo" />
    public class EntityInfo : IEntityInfo
    {
        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return EntityType.Name;
            }
        }

        /// <summary>
        /// Gets the type that this information is for.
        /// </summary>
        /// <value></value>
        public Type EntityType
        { get; private set; }

        /// <summary>
        /// Gets the entity properties.
        /// </summary>
        /// <value>The entity properties.</value>
        public EntityPropertyInfoCollection EntityProperties
        { get; private set; }

        /// <summary>
        /// Creates a new instance of EntityInfo
        /// </summary>
        /// <param name="entityType">Type of the entity</param>
        /// <exception cref="ArgumentNullException">For entityType == null</exception>
        public EntityInfo(Type entityType)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            EntityType = entityType;

            var properties = new List<IEntityPropertyInfo>();
            // Includes non-public properties. Only properties marked with PersistAttribute are
            // kept, primary keys come first (true sorts before false in the descending order), and
            // the remaining ties are broken alphabetically by name.
            foreach (var propertyInfo in entityType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(p => Attribute.IsDefined(p, typeof(PersistAttribute)))
                    .OrderByDescending(p => Attribute.IsDefined(p, typeof(PrimaryKeyAttribute)))
                    .ThenBy(p => p.Name))
            {
                properties.Add(new EntityPropertyInfo(propertyInfo));
            }

            EntityProperties = new EntityPropertyInfoCollection(properties);
        }
    }
}
