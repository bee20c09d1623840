/*
 * Builds and shares HttpClient instances for the service factories. The constructor checks its
 * arguments, keeps the settings and fetches a client from a static cache keyed by base address and
 * certificate thumbprint. On a cache miss it creates a handler carrying the certificate,
 * revocation checking and proxy options, then a client with the base address and send timeout.
 * GetDefaultConnectionSettings assembles settings from application configuration and falls back to
 * fixed timeouts when those entries are empty.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace DraneTia.EBanking.ServiceClient;

public class ServiceFactoryBase
{
    /// <summary>
    /// Static, so every factory in the process shares it; nothing here removes entries, so each
    /// cached client and its handler stay alive until the process ends.
    /// </summary>
    private static readonly ConcurrentDictionary<string, HttpClient> _httpClientCache = new();

    public ServiceFactoryBase(ConnectionSettings connectionSettings, X509Certificate2 clientCertificate)
    {
        // Both checks run before any state is set, so a rejected argument never reaches the cache.
        if (connectionSettings == null)
        {
            throw new ArgumentNullException(nameof(connectionSettings));
        }

        if (clientCertificate == null)
        {
            throw new ArgumentNullException(nameof(clientCertificate));
        }

        ConnectionSettings = connectionSettings;
        HttpClient = GetHttpClient(connectionSettings, clientCertificate);
    }

    protected ConnectionSettings ConnectionSettings { get; }

    protected HttpClient? HttpClient { get; }

    public static ConnectionSettings GetDefaultConnectionSettings()
    {
        // Builds a fresh object on every call, so a caller may change it without affecting others;
        // new Uri throws when BaseAddress is empty or malformed, while an empty ProxyAddress
        // simply becomes null.
        return new ConnectionSettings
        {
            BaseAddress = new Uri(Properties.Settings.Default.BaseAddress),
            CloseTimeout = ParseTimeSpan(Properties.Settings.Default.CloseTimeout,
                TimeSpan.FromSeconds(10)),
            OpenTimeout = ParseTimeSpan(Properties.Settings.Default.OpenTimeout,
                TimeSpan.FromSeconds(10)),
            SendTimeout = ParseTimeSpan(Properties.Settings.Default.SendTimeout,
                TimeSpan.FromMinutes(1)),
            UseDefaultWebProxy = Properties.Settings.Default.UseDefaultWebProxy,
            BypassProxyOnLocal = Properties.Settings.Default.BypassProxyOnLocal,
            ProxyAddress = string.IsNullOrEmpty(Properties.Settings.Default.ProxyAddress)
                ? null
                : new Uri(Properties.Settings.Default.ProxyAddress),
            Language = Properties.Settings.Default.Language,
            MaxReceivedMessageSize = Properties.Settings.Default.MaxReceivedMessageSize,
            MaxStringContentLength = Properties.Settings.Default.MaxStringContentLength,
            IdentityDnsAddress = Properties.Settings.Default.DnsIdentity
        };
    }

    private static TimeSpan ParseTimeSpan(string text, TimeSpan defaultValue)
    {
        // Null or empty text falls back, so an empty SendTimeout gives one minute; any other text
        // must parse or TimeSpan.Parse throws, and "00:00:30" yields 30 seconds under the
        // invariant culture on any machine.
        if (string.IsNullOrEmpty(text))
        {
            return defaultValue;
        }

        return TimeSpan.Parse(
            text,
            CultureInfo.InvariantCulture);
    }

    private static HttpClient GetHttpClient(
        ConnectionSettings connectionSettings,
        X509Certificate2 clientCertificate)
    {
        // With base address string B and thumbprint T the key is "B_T"; only these two parts
        // count, so a later factory with the same address and certificate but different timeouts
        // or proxy options receives the first factory's client.
        var key = string.Join("_", [connectionSettings.BaseAddress.ToString(), clientCertificate.Thumbprint]);
        if (!_httpClientCache.ContainsKey(key))
        {
            // Revocation checking makes the handler reject a server certificate listed as revoked,
            // and the client certificate is presented for client authentication.
            var handler = new HttpClientHandler
            {
                CheckCertificateRevocationList = true,
                ClientCertificates =
                {
                    clientCertificate
                }
            };
            ConfigureProxy(handler, connectionSettings);
            var httpClient = new HttpClient(handler, true)
            {
                BaseAddress = connectionSettings.BaseAddress
            };
            // The send timeout bounds each request; settings that leave it zero keep the
            // client's default.
            if (connectionSettings.SendTimeout > TimeSpan.Zero)
            {
                // A negative value also fails the check, so "-00:00:05" leaves HttpClient's
                // 100-second default in place.
                httpClient.Timeout = connectionSettings.SendTimeout;
            }
            // Two threads can both miss the ContainsKey check and build clients; only one TryAdd
            // wins, the loser disposes its own client and, through the true flag, its handler, and
            // both threads return the cached winner.
            if (!_httpClientCache.TryAdd(key, httpClient))
            {
                httpClient.Dispose();
            }
        }

        return _httpClientCache[key];
    }

    private static void ConfigureProxy(HttpClientHandler handler, ConnectionSettings connectionSettings)
    {
        // The default web proxy takes precedence over ProxyAddress, and BypassProxyOnLocal applies
        // only to the explicit proxy; with neither option set, the handler keeps its own proxy
        // defaults.
        if (connectionSettings.UseDefaultWebProxy)
        {
            var proxy = WebRequest.DefaultWebProxy;
            // The credentials are set on the proxy object that DefaultWebProxy returns, using the
            // credentials of the current security context.
            proxy.Credentials = CredentialCache.DefaultCredentials;
            handler.Proxy = proxy;
        }
        else if (connectionSettings.ProxyAddress != null)
        {
            handler.Proxy = new WebProxy(connectionSettings.ProxyAddress, connectionSettings.BypassProxyOnLocal);
        }
    }
}
