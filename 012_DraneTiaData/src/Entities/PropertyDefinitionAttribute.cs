/*
 * Base for attributes that check their own placement. EntityPropertyInfo collects them, including
 * inherited ones, into DefinitionAttributes, and EntityManager calls ValidateDefinition on each
 * one.
 */
using System;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyDefinitionAttribute : Attribute
    {
        public abstract void ValidateDefinition(IEntityInfo entityInfo, IEntityPropertyInfo entityPropertyInfo);
    }
}
