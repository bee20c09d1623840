/*
 * Marks a property as an entity's version; EntityManager allows at most one per entity, requires
 * it to be an Int32, and forbids it in components.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class EntityVersionAttribute : Attribute
    {
        public EntityVersionAttribute()
        {
        }
    }
}
