using System.Configuration;

namespace DraneTia.EBanking.ServiceClient.Properties;

/// <summary>
/// The connection settings of the e-banking service, read from the host's configuration file
/// (applicationSettings section DraneTia.EBanking.ServiceClient.Properties.Settings). The base
/// address defaults to a stand-in on this machine.
/// </summary>
internal sealed class Settings : ApplicationSettingsBase
{
    /// <summary>
    /// Synchronized wraps the one shared instance so it can be read from several threads.
    /// </summary>
    public static Settings Default { get; } = (Settings)Synchronized(new Settings());

    [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:5090/")]
    public string BaseAddress => (string)this[nameof(BaseAddress)];

    /// <summary>
    /// The timeouts are TimeSpan text in hh:mm:ss form, such as "00:01:00" for one minute, and
    /// callers must parse them.
    /// </summary>
    [ApplicationScopedSetting, DefaultSettingValue("00:00:10")]
    public string CloseTimeout => (string)this[nameof(CloseTimeout)];

    [ApplicationScopedSetting, DefaultSettingValue("00:00:10")]
    public string OpenTimeout => (string)this[nameof(OpenTimeout)];

    [ApplicationScopedSetting, DefaultSettingValue("00:01:00")]
    public string SendTimeout => (string)this[nameof(SendTimeout)];

    [ApplicationScopedSetting, DefaultSettingValue("False")]
    public bool UseDefaultWebProxy => (bool)this[nameof(UseDefaultWebProxy)];

    [ApplicationScopedSetting, DefaultSettingValue("True")]
    public bool BypassProxyOnLocal => (bool)this[nameof(BypassProxyOnLocal)];

    [ApplicationScopedSetting, DefaultSettingValue("")]
    public string ProxyAddress => (string)this[nameof(ProxyAddress)];

    [ApplicationScopedSetting, DefaultSettingValue("nl-NL")]
    public string Language => (string)this[nameof(Language)];

    /// <summary>
    /// The value is in bytes: 10485760 = 10 × 1024 × 1024, which is 10 MiB, and the next setting
    /// uses the same limit.
    /// </summary>
    [ApplicationScopedSetting, DefaultSettingValue("10485760")]
    public int MaxReceivedMessageSize => (int)this[nameof(MaxReceivedMessageSize)];

    [ApplicationScopedSetting, DefaultSettingValue("10485760")]
    public int MaxStringContentLength => (int)this[nameof(MaxStringContentLength)];

    [ApplicationScopedSetting, DefaultSettingValue("")]
    public string DnsIdentity => (string)this[nameof(DnsIdentity)];
}
