/*
 * Supplies the SBR portal's default connection settings as the default settings object for the
 * shared settings-builder base class.
 */
using DraneTia.CytaDor.Shared.WebService;

namespace DraneTia.SbrPortal
{
    public sealed class ConnectionSettingsBuilder : SettingsBuilder
    {
        public override object GetDefaultSettings()
        {
            return SbrPortalSettingsProvider.GetDefaultConnectionSettings();
        }
    }
}
