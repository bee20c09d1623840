/*
 * Property validator that accepts null or a string no longer than a fixed maximum, and returns a
 * message naming that maximum otherwise.
 */
using System;
using System.Globalization;

namespace DraneTia.Data.Entities
{
  public sealed class StringLengthValidator : IPropertyValidator
  {
    #region Construction

    public StringLengthValidator(
      int maximumLength)
    {
      // Zero or negative limits are rejected, so at least one character is always allowed.
      if (maximumLength <= 0)
      {
        throw new ArgumentException("maximumLength must be larger that 0.");
      }
      MaximumLength = maximumLength;
    }

    public int MaximumLength { get; private set; }

    #endregion

    #region Implementation of IPropertyValidator

    public bool Validate(object value, out string message)
    {
      // E.g. with MaximumLength 5, "abcde" passes and "abcdef" fails; a non-string value makes the
      // cast throw InvalidCastException.
      bool valid = ((string) value == null) || (((string) value).Length <= MaximumLength);
      if (!valid)
      {
        message = string.Format(CultureInfo.CurrentCulture, "Length exceeds maximum value of '{0}'.", MaximumLength);
        return valid;
      }
      message = null;
      return valid;
    }

    #endregion
  }
}
