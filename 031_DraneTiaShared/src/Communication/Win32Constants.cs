/*
 * Flag and type values passed to Win32 CryptoAPI calls such as CryptAcquireContext; the keyset
 * flags are bits that can be combined with bitwise OR.
 */
namespace DraneTia.Shared.Communication
{
    // https://learn.microsoft.com/en-us/windows/win32/seccrypto/cryptacquirecontext
    internal static class Win32Constants
    {
        public const uint CRYPT_NEWKEYSET = 0x00000008;
        public const uint CRYPT_DELETE_KEYSET = 0x00000010;
        public const uint CRYPT_MACHINE_KEYSET = 0x00000020;
        public const uint CRYPT_EXPORTABLE = 0x00000001;
        public const uint AT_KEYEXCHANGE = 0x00000001;
        public const uint PROV_RSA_FULL = 0x00000001;
    }
}
