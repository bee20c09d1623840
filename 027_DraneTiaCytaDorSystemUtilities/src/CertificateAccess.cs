using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace DraneTia.CytaDor.SystemUtilities
{
    /// <summary>
    /// Declare the location of our certificate store.
    /// </summary>
    public enum CertificateStoreType
    {
        None,
        CytaDor,
        CurrentUser,
        LocalMachine
    }

    /// <summary>
    /// Only these three digest algorithms can be named here.
    /// </summary>
    public enum HashType
    {
        MD5,
        SHA1,
        SHA256
    }
}
