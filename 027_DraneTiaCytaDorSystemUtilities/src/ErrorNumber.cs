/*
 * Numeric error codes: zero means no error and Unknown is fixed at 255.
 */
namespace DraneTia.CytaDor.SystemUtilities
{
    public enum ErrorNumber
    {
        NoError = 0,
        CertificateError,
        CertificatePrivateKeyMissing,
        CertificateExpired,
        Unknown = 255
    }
}
