/*
 * Marks a reference to a single entity; EntityPropertyInfo also creates one with the default
 * constructor for entity-typed properties.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class ManyToOneAttribute : Attribute
    {
        public ManyToOneAttribute()
        {
        }

        /// <summary>
        /// Only CascadeOperation.Delete changes behaviour: EntityValidator.ValidateDeletion then
        /// skips the in-use check for this property.
        /// </summary>
        public ManyToOneAttribute(CascadeOperation cascadeOperation)
        {
            CascadeOperation = cascadeOperation;
        }

        public CascadeOperation CascadeOperation
        {
            get;
            private set;
        }
    }
}
