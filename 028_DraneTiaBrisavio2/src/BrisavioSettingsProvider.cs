/*
 * Builds the default BrisavioConnectionSettings from the application's stored settings. Each
 * timeout string goes through ParseTimeSpan, which parses it without regard to culture and falls
 * back to a fixed default when the string is empty. The proxy flags and size limits are copied as
 * stored, with no fallback.
 */
using System;
using System.Globalization;

namespace DraneTia.Brisavio2
{
  public static class BrisavioSettingsProvider
  {
    /// <summary>
    /// Create a default BrisavioConnectionSettings
    /// </summary>
    /// <returns>The created default BrisavioConnectionSettings.</returns>
    public static BrisavioConnectionSettings GetDefaultConnectionSettings()
    {
      // An empty proxy address becomes null rather than a Uri, because new Uri throws on an empty
      // string.
      BrisavioConnectionSettings settings = new BrisavioConnectionSettings
      {
        CloseTimeout = ParseTimeSpan(Properties.Settings.Default.CloseTimeout, new TimeSpan(hours: 0, minutes: 0, seconds: 10)),
        OpenTimeout = ParseTimeSpan(Properties.Settings.Default.OpenTimeout, new TimeSpan(hours: 0, minutes: 0, seconds: 10)),
        SendTimeout = ParseTimeSpan(Properties.Settings.Default.SendTimeout, new TimeSpan(hours: 0, minutes: 5, seconds: 0)),
        UseDefaultWebProxy = Properties.Settings.Default.UseDefaultWebProxy,
        BypassProxyOnLocal = Properties.Settings.Default.BypassProxyOnLocal,
        ProxyAddress = String.IsNullOrEmpty(Properties.Settings.Default.ProxyAddress) ? null : new Uri(Properties.Settings.Default.ProxyAddress),
        MaxReceivedMessageSize = Properties.Settings.Default.MaxReceivedMessageSize,
        MaxStringContentLength = Properties.Settings.Default.MaxStringContentLength,
        ReceiveTimeout = ParseTimeSpan(Properties.Settings.Default.ReceiveTimeout, new TimeSpan(hours: 0, minutes: 10, seconds: 0))
      };

      return settings;
    }


    // Culture independent parsing of a string formated TimeSpan, using a default value
    // if the string value is not available.
    private static TimeSpan ParseTimeSpan(string text, TimeSpan defaultValue)
    {
      // A null or empty string gives the default, so an unset SendTimeout yields five minutes.
      // Non-empty text such as "00:02:30" must parse, or TimeSpan.Parse throws and no default is
      // used.
      return String.IsNullOrEmpty(text) ? defaultValue : TimeSpan.Parse(text, CultureInfo.InvariantCulture);
    }
  }
}
