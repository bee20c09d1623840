/*
 * Marks an entity's key: exactly one per entity, either a Guid or a component type, and none
 * inside a component.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute()
        {
        }
    }
}
