/*
 * Creates DalsaLor clients that all share one setting object, taken from the caller or from the
 * provider's default.
 */
using System;

namespace Galbemex.DalsaLor.CytaDor;

public class DalsaLorClientFactory
{
    private readonly DalsaLorSetting _setting;

    public DalsaLorClientFactory()
        : this(DalsaLorSettingProvider.GetDefaultDalsaLorSetting())
    {
    }

    public DalsaLorClientFactory(DalsaLorSetting setting)
    {
        // Null fails here, even when it comes from the default provider through the parameterless
        // constructor.
        _setting = setting ?? throw new ArgumentNullException(nameof(setting));
    }

    public IDalsaLorClient Create()
    {
        return new DalsaLorClient(_setting);
    }
}
