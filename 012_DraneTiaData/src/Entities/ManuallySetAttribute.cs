/*
 * Sets ManuallySet on a property; repeating it has no extra effect, since only its presence is
 * tested.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public sealed class ManuallySetAttribute : Attribute
    {
        public ManuallySetAttribute()
        {
        }
    }
}
