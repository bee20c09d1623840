/*
 * Holds the endpoint, timeouts, proxy choices and message limits that ServiceFactoryBase reads
 * when it builds or looks up a shared HttpClient; ComVisible exposes the class to COM callers.
 */
using System.Runtime.InteropServices;

namespace DraneTia.EBanking.ServiceClient;

[ComVisible(true)]
public sealed class ConnectionSettings
{
    /// <summary>
    /// Must be set before use: GetHttpClient reads it for both the cache key and the client's base
    /// address.
    /// </summary>
    public Uri BaseAddress { get; set; } = null!;

    public TimeSpan OpenTimeout { get; set; }

    public TimeSpan CloseTimeout { get; set; }

    public TimeSpan SendTimeout { get; set; }

    public bool BypassProxyOnLocal { get; set; }

    public Uri? ProxyAddress { get; set; }

    public bool UseDefaultWebProxy { get; set; }

    public string? Language { get; set; }

    public int MaxReceivedMessageSize { get; set; }

    public int MaxStringContentLength { get; set; }

    public string? IdentityDnsAddress { get; set; }
}
