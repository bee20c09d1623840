using System;
using System.Globalization;

namespace DraneTia.Data.Entities
{
  // attribute that you can use to specify range validation:
  // [Range(..,..)]
	[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
	public sealed class RangeAttribute
        : PropertyDefinitionAttribute, IPropertyValidator
	{
		#region Construction

    // INPUT: minimum and maximum of range
		public RangeAttribute(
			int min,
			int max)
		{
			// No check that min is not above max; with min 5 and max 3 every value is rejected.
			Min = min;
			Max = max;
		}

		public int Min { get; private set; }

		public int Max { get; private set; }

		#endregion

		#region Implementation of PropertyDefinitionAttribute

    // OUTPUT: validation of entity
    // INPUT: information of entity and property -> used to check validity for specific property & enitty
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
			// Only exact int is accepted, so nullable int or long properties fail at definition
			// time rather than at validation.
			if (entityPropertyInfo.Type != typeof(int))
			{
				throw new InvalidOperationException(
					string.Format(CultureInfo.CurrentCulture,
			    "Property '{0}' of entity '{1}': Range attribute can only be set on a int",
					entityPropertyInfo.Name,
					entityInfo.Name));
			}
		}

		// actual validation 
    // INPUT: object with value -> checked if inside range; returns bool
    public bool Validate(object value, out string message)
		{
			// Unboxes straight to int, so a null or non-int value throws instead of reporting
			// invalid; both bounds are inclusive, e.g. Min 1, Max 12 accepts 1 and 12 and rejects
			// 0 and 13.
			int intValue = (int) value;
			bool valid = intValue >= Min && intValue <= Max;
			if (!valid) 
			{
				message = string.Format(CultureInfo.CurrentCulture, 
          "Value '{0}' is outside of the allowed range.", 
          intValue);
				return valid;
			}
			message = null;
			return valid;
		}

		#endregion

	}
}
