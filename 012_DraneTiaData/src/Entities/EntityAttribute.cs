using System;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Marks a class as an entity class. You can use the CacheUsage property to define the caching mode of the entity
    /// type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class EntityAttribute : Attribute
    {
        /// <summary>
        /// Gets and sets the level-2 cache usage mode
        /// </summary>
        public DataAccess.NHibernateWrapper.Mapping.EntityCacheUsage CacheUsage { get; set; }

        /// <summary>
        /// Gets and sets the level-2 cache region
        /// </summary>
        public string CacheRegion { get; set; }
    }
}
