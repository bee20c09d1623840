using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace SoapClients.Tests
{
    internal static class StandIns
    {
        private static readonly HashSet<string> _trusted = new HashSet<string>();

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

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
