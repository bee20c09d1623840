/*
 * Index and LazyLoad are copied by EntityPropertyInfo; without the attribute, both stay false.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class PersistAttribute : Attribute
    {
        public PersistAttribute()
        {
        }

        public bool Index { get; set; }

        public bool LazyLoad { get; set; }
    }
}
