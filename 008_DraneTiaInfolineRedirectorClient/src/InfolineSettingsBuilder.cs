/*
 * Gives the shared settings builder its default value, taken from InfolineSettingProvider's
 * Infoline setting.
 */
using DraneTia.CytaDor.Shared.WebService;

namespace DraneTia.Infoline.RedirectorClient.CytaDor;

public class InfolineSettingsBuilder : SettingsBuilder
{
    public override object GetDefaultSettings()
    {
        return InfolineSettingProvider.GetDefaultInfolineSetting();
    }
}
