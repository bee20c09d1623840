/*
 * Checks that data carries a valid RSA signature over its SHA-1 hash, using a public key read from
 * an embedded resource.
 */
using System.Security.Cryptography;

namespace Galbemex.Licensing.Client
{
    internal static class SecurityManager
    {
        private static RSACryptoServiceProvider initializeRSA()
        {
            // A new provider is built for every check; loading the XML key replaces the 1024-bit
            // key generated here.
            RSACryptoServiceProvider oRSA = new RSACryptoServiceProvider(1024);
            string publicKey = Resources.publicKey.netpublic;
            oRSA.FromXmlString(publicKey);

            return oRSA;
        }

        public static bool VerifySignature(byte[] signature, byte[] signedData)
        {
            RSACryptoServiceProvider oRSA = initializeRSA();
            if (oRSA.VerifyData(signedData, "SHA1", signature) == true)
            {
                return true;
            }
            
            return false;
        }
    }
}
