using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace SoapClients.Tests
{
    internal static class StandIns
    {
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The clients force https: trust the certificates the stand-ins made for this run.</summary>
        public static void Trust(string certificateFile)
        {
            var trusted = new X509Certificate2(certificateFile).GetCertHashString();
            var previous = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                certificate.GetCertHashString() == trusted || (previous != null && previous(sender, certificate, chain, errors));
        }
    }
}
