/*
 * Sets a maximum length for a string property. EntityPropertyInfo copies Max into Length, which
 * produces a StringLengthValidator, and as a PropertyDefinitionAttribute it is checked by
 * EntityManager through ValidateDefinition.
 */
using System;
using System.Globalization;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class LengthAttribute : PropertyDefinitionAttribute
    {
        public LengthAttribute(int max)
        {
            Max = max;
        }

        public int Max
        {
            get;
            private set;
        }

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

            // EntityPropertyInfo reads Max whatever the property type, so this check is what
            // rejects the attribute on an int or other non-string.
            if (entityPropertyInfo.Type != typeof(string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0} of entity '{1}': Length attribute can only be set on a String", entityPropertyInfo.Name, entityInfo.Name));
            }
        }
    }
}
