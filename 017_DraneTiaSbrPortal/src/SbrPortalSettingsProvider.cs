/*
 * Builds a new settings object on each call, so one caller's changes never reach another client.
 * It sets one-minute open, close and send timeouts, uses the system proxy, and caps received
 * messages at 64 × 1024 × 1024 = 67,108,864 bytes.
 */
using DraneTia.Shared.Service;
using System;

namespace DraneTia.SbrPortal
{
    public static class SbrPortalSettingsProvider
    {
        public static ConnectionSettings GetDefaultConnectionSettings()
        {
            return new ConnectionSettings
            {
                BaseAddress = "https://yob.sbrgateway.nl",
                OpenTimeout = TimeSpan.FromMinutes(1),
                CloseTimeout = TimeSpan.FromMinutes(1),
                SendTimeout = TimeSpan.FromMinutes(1),
                UseDefaultWebProxy = true,
                BypassProxyOnLocal =  false,
                ProxyAddress = null,
                MaxReceivedMessageSize = 64 * 1024 * 1024
            };
        }
    }
}
