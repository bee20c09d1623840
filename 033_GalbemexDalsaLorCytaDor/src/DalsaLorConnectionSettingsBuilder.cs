/*
 * Exposes the provider's default DalsaLor setting through the SettingsBuilder override, typed only
 * as object.
 */
using DraneTia.CytaDor.Shared.WebService;
using Galbemex.DalsaLor;

namespace Galbemex.DalsaLor.CytaDor;

public sealed class DalsaLorConnectionSettingsBuilder : SettingsBuilder
{
    public override object GetDefaultSettings()
    {
        return DalsaLorSettingProvider.GetDefaultDalsaLorSetting();
    }
}
