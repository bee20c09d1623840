using System;
namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Marks an enumeration property to be loaded as a detail set in a common filter
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class DetailSetAttribute : Attribute
    {
        public DetailSetAttribute()
        {
        }
        /// <summary>
        /// The key can be null; nothing here enforces the uniqueness the property documentation
        /// mentions.
        /// </summary>
        public DetailSetAttribute(string key)
        {
            Key = key;
        }

        /// <summary>
        /// Gets the unique cache key that identifies this detail set
        /// </summary>
        public string Key
        {
            get;
            private set;
        }
    }
}
