using DraneTia.CytaDor.Shared.WebService;

namespace DraneTia.Brisavio2
{
  /// <summary>
  /// Provides a GetDefaultSettings method which creates a created initialized instance
  /// of the <see cref="BrisavioConnectionSettings"/> class.
  /// </summary>
  public sealed class ConnectionSettingsBuilder : SettingsBuilder
  {
    /// <inheritdoc/>
    public override object GetDefaultSettings()
    {
      // Returns a new settings object read from the application settings each time, never a shared
      // instance.
      return BrisavioSettingsProvider.GetDefaultConnectionSettings();
    }

  }
}
