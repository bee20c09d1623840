/*
 * Marks a collection property; Key names a property on the collection's element entity, which
 * EntityManager.ValidateOneToMany requires to exist.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class OneToManyAttribute : Attribute
    {
        public OneToManyAttribute(string key)
        {
            Key = key;
        }

        public string Key
        {
            get;
            private set;
        }
    }
}
