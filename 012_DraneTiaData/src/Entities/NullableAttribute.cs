/*
 * Allows null for a property whose type ValueTypes.ValueTypeHelper accepts.
 * EntityPropertyInfo.IsNullable consults it only for such types, and ValidateDefinition rejects it
 * on any other type.
 */
using System;
using System.Globalization;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class NullableAttribute : PropertyDefinitionAttribute
    {
        public NullableAttribute() { }

        public override void ValidateDefinition(IEntityInfo entityInfo, IEntityPropertyInfo entityPropertyInfo)
        {
            if (entityInfo == null)
            {
                throw new ArgumentNullException(nameof(entityInfo));
            }

            if (entityPropertyInfo == null)
            {
                throw new ArgumentNullException(nameof(entityPropertyInfo));
            }

            if (!ValueTypes.ValueTypeHelper.IsValueType(entityPropertyInfo.Type))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of Entity '{1}': NullableAttribute can only be defined on property with a type that derives from ValueType<,>.", entityPropertyInfo.Name, entityInfo.Name));
            }
        }
    }
}
