/*
 * Validates a typed licence number for WPF binding: the length check runs first, then the
 * character check, and the first failure returns its resource message.
 */
namespace DraneTiaSetupUI
{
  using Microsoft.Win32;
  using System;
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using WixWPF;

  public class DraneTiaLicenseTextValidationRule : ValidationRule
  {
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      string licensenr = (string)value;

      // Anything under 13 characters fails here, before its characters are examined.
      if (licensenr.Length < 13)
      {
        return new ValidationResult(false, DraneTiaSetupUI.Properties.Resources.AvLicenseMustEnter);
      }

      // Rejects I, O, i, l, o and zero anywhere in the text; the digit 1 and a capital L stay
      // allowed.
      int invalidcharpos = licensenr.IndexOfAny(new char[] { 'I', 'O', 'i', 'l', 'o', '0' });

      if (invalidcharpos > -1)
      {
        return new ValidationResult(false, DraneTiaSetupUI.Properties.Resources.AvLicenseCorrectCharacters);
      }


      return ValidationResult.ValidResult;
    }
  }
}
