/*
 * Requires a string to contain more than whitespace. It is both a definition attribute, whose
 * ValidateDefinition restricts it to string properties, and an IPropertyValidator, so
 * EntityPropertyInfo adds it to Validations. It also makes a reference-type property non-nullable,
 * which adds NotNullValidator ahead of it.
 */
using System;
using System.Globalization;

namespace DraneTia.Data.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class NotEmptyAttribute : PropertyDefinitionAttribute, IPropertyValidator
    {
        public NotEmptyAttribute()
        {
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

            if (entityPropertyInfo.Type != typeof(string))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Property '{0}' of entity '{1}': NotEmptyAttribute can only be defined on a String.", entityPropertyInfo.Name, entityInfo.Name));
            }
        }

        public bool Validate(object value, out string message)
        {
            // The cast is only reached for string properties, since ValidateDefinition rejects any
            // other type when the model is built.
            bool result = !IsNullEmptyOrWhiteSpace((string)value);

            if (!result)
            {
                message = "The value is not allowed to be empty or only contain whitespace.";
                return result;
            }

            message = null;
            return result;
        }

        /// <summary>
        /// Example: null, "" and "  " all count as empty; " a " does not.
        /// </summary>
        private static bool IsNullEmptyOrWhiteSpace(string value)
        {
            if (value == null)
            {
                return true;
            }

            return value.Trim().Length == 0;
        }
    }
}
