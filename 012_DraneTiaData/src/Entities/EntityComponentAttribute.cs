using System;

namespace DraneTia.Data.Entities
{
    /// <summary>
    /// Marks a class as an entity component class. This class does not require an ID property.
    /// Please, note that a spoecial template may be needed for the code generation for ASP.NET MVC scaffold.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = false)]
    public sealed class EntityComponentAttribute : Attribute
    {
    }
}
