using System;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Declares that a type is not filtered based on the current alias name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class DoNotFilterDataAttribute : Attribute
    {
    }
}
