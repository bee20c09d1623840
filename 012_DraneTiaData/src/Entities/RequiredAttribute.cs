/*
 * Marks a property as required; ValidateDefinition only checks that the attribute is placed on a
 * string or on a property that refers to an entity, and throws otherwise.
 */
using System;
using System.Globalization;

namespace DraneTia.Data.Entities
{
  [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
  public sealed class RequiredAttribute : PropertyDefinitionAttribute
  {
    #region Construction

    public RequiredAttribute()
    {
    }

    #endregion

    #region Implementation of PropertyDefinitionAttribute

    public override void ValidateDefinition(
      IEntityInfo entityInfo,
      IEntityPropertyInfo entityPropertyInfo)
    {
      if (entityInfo == null)
      {
        throw new ArgumentNullException(nameof(entityInfo));
      }

      if (entityPropertyInfo == null)
      {
        throw new ArgumentNullException(nameof(entityPropertyInfo));
      }

      // A property passes if it has a ManyToOne mapping, whatever its type, or if its type is
      // exactly string; e.g. an int property without ManyToOne throws InvalidOperationException.
      if (entityPropertyInfo.ManyToOne == null
        && entityPropertyInfo.Type != typeof(string))
      {
        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
          "Property '{0}' of entity '{1}': RequiredAttribute can only be defined on a String or a property that refers to an entity.",
          entityPropertyInfo.Name,
          entityInfo.Name));
      }
    }

    #endregion
  }
}
