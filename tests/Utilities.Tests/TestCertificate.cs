using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace Utilities.Tests
{
    /// <summary>
    /// signer.pfx: a self-signed test certificate (CN=DraneTia Utilities Test, password "secret") made
    /// with openssl for these tests. The store fixture puts it into Mono's CurrentUser\My store for the
    /// tests of the store lookups and removes it afterwards.
    /// </summary>
    internal static class TestCertificate
    {
        public const string Password = "secret";
        public const string Subject = "CN=DraneTia Utilities Test";

        public static X509Certificate2 Load() =>
            new X509Certificate2("signer.pfx", Password, X509KeyStorageFlags.Exportable);
    }

    public sealed class CertificateStoreFixture : IDisposable
    {
        private readonly X509Certificate2 _certificate = TestCertificate.Load();

        // Mono's store keeps only the certificate; it finds the private key in the key container
        // named after the hex hash (here SHA-256) of the certificate's to-be-signed part.
        private readonly RSACryptoServiceProvider _key;

        public CertificateStoreFixture()
        {
            string container = BitConverter.ToString(SHA256.Create().ComputeHash(ToBeSigned(_certificate.RawData))).Replace("-", "");
            _key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container });
            _key.ImportParameters(((RSA)_certificate.PrivateKey).ExportParameters(true));
            _key.PersistKeyInCsp = true;
            WithStore(store => store.Add(_certificate));
        }

        public void Dispose()
        {
            WithStore(store => store.Remove(_certificate));
            _key.PersistKeyInCsp = false;
            _key.Clear();
        }

        // The first element of the DER certificate sequence.
        private static byte[] ToBeSigned(byte[] der)
        {
            int start = der[1] > 0x80 ? 2 + (der[1] & 0x7F) : 2;
            int length = der[start + 1], header = 2;
            if (length > 0x80)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++) length = length * 256 + der[start + 2 + i];
                header += count;
            }
            var tbs = new byte[header + length];
            Array.Copy(der, start, tbs, 0, tbs.Length);
            return tbs;
        }

        private static void WithStore(Action<X509Store> action)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try { action(store); }
            finally { store.Close(); }
        }
    }

    [CollectionDefinition("certificate store")]
    public sealed class CertificateStoreCollection : ICollectionFixture<CertificateStoreFixture>
    {
    }
}
