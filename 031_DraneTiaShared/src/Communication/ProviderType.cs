/*
 * Cryptographic provider types; the single member takes its value from PROV_RSA_FULL.
 */
namespace DraneTia.Shared.Communication
{
    // https://learn.microsoft.com/en-us/windows/win32/seccrypto/cryptographic-provider-types
    internal enum ProviderType : uint
    {
        DefaultRsaProvider = Win32Constants.PROV_RSA_FULL
    }
}
