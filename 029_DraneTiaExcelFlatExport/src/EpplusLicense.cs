using System;
using OfficeOpenXml;

namespace DraneTia.Excel.FlatExport;

/// <summary>
/// Sets the EPPlus commercial license on first use. The key comes from
/// <see cref="KeyProvider"/> (by default the <c>EPPlusLicense</c> environment variable);
/// when that yields nothing, <see cref="EmbeddedLicenseKey"/> is used.
/// </summary>
internal static class EpplusLicense
{
    private const string EmbeddedLicenseKey = "REPLACE_WITH_EPPLUS_COMMERCIAL_KEY";
    internal const string EnvVarName = "EPPlusLicense";

    /// <summary>Applies the commercial licence once per process. Idempotent, thread-safe.</summary>
    internal static void Ensure()
    {
        // The lock makes concurrent first calls resolve and store one key; later callers wait and
        // then return at the null check.
        lock (_gate)
        {
            // Once a key is stored, later calls return here without consulting KeyProvider, so
            // replacing the provider after a successful call has no effect.
            if (_licenseKey != null) return;
            var key = KeyProvider?.Invoke();
            if (string.IsNullOrWhiteSpace(key)) key = EmbeddedLicenseKey;
            if (string.IsNullOrWhiteSpace(key) || key == LegacyPlaceholder)
                throw new InvalidOperationException(
                    "EPPlus commercial license key not configured: set EmbeddedLicenseKey in EpplusLicense.cs (or override via the 'EPPlusLicense' environment variable).");
            // Stored only after the checks pass, so a failed call leaves the field null and the
            // next call tries again.
            _licenseKey = key;
        }
    }

    /// <summary>
    /// Where the key comes from — defaults to the environment variable. When the delegate
    /// returns an empty value, <see cref="Ensure"/> falls back to the embedded constant.
    /// </summary>
    internal static Func<string?> KeyProvider { get; set; } = () => Environment.GetEnvironmentVariable(EnvVarName);

    private const string LegacyPlaceholder = "REPLACE_WITH_EPPLUS_COMMERCIAL_KEY";

    private static readonly object _gate = new();

    // EPPlus 4.5.3.3 has no licence API: the key applied by Ensure is held here.
    private static string _licenseKey;
}
