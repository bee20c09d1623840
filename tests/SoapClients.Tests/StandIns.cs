using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace SoapClients.Tests
{
    internal static class StandIns
    {
        private static readonly HashSet<string> _trusted = new HashSet<string>();

        /// <summary>The clients force https: trust the certificates the stand-ins made for this run, and no others.</summary>
        public static void Trust(string certificateFile)
        {
            lock (_trusted)
            {
                _trusted.Add(new X509Certificate2(certificateFile).GetCertHashString());
            }
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
            {
                lock (_trusted) return _trusted.Contains(certificate.GetCertHashString());
            };
        }
    }
}
