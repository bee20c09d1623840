/*
 * Resolves the EPPlus licence key once per process and keeps it for later calls. Ensure first asks
 * KeyProvider, which by default reads the environment variable named by EnvVarName. If that gives
 * nothing, it falls back to the embedded constant. It throws if the key is still blank or is the
 * placeholder. The lock makes concurrent first calls resolve the key only once.
 */
using System;

namespace DraneTia.Excel.PivotExport
{
    internal static class EpplusLicense
    {
        private static readonly object _gate = new();

        // EPPlus 4.5.3.3 has no licence API: the key applied by Ensure is held here.
        private static string _licenseKey;

        private const string EmbeddedLicenseKey = "REPLACE_WITH_EPPLUS_COMMERCIAL_KEY";

        internal const string EnvVarName = "EPPlusLicense";

        internal static void Ensure()
        {
            lock (_gate)
            {
                // Once a key is stored, it is never looked up again, so replacing KeyProvider
                // after a successful call has no effect.
                if (_licenseKey != null) return;

                var key = KeyProvider?.Invoke();
                if (string.IsNullOrWhiteSpace(key)) key = EmbeddedLicenseKey;

                if (string.IsNullOrWhiteSpace(key) || key == "REPLACE_WITH_EPPLUS_COMMERCIAL_KEY")
                    throw new InvalidOperationException(
                        $"EPPlus commercial license key not configured: set EmbeddedLicenseKey in " +
                        $"EpplusLicense.cs (or override via the '{EnvVarName}' environment variable).");

                _licenseKey = key;
            }
        }

        /// <summary>
        /// Replaceable. If it is set to null, the key falls back to EmbeddedLicenseKey.
        /// </summary>
        internal static Func<string> KeyProvider { get; set; } =
            () => Environment.GetEnvironmentVariable(EnvVarName);
    }
}
