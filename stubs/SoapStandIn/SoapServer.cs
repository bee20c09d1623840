// Stand-in for a SOAP web service that DraneTia.Shared.Service.ServiceFactory reaches over https
// (BasicHttpBinding with transport security). It hosts the service object it is given with WCF on a
// loopback http port and puts a TLS front, with a self-signed certificate made at start, on
// 127.0.0.1 at the port the caller sets. Callers trust the certificate through
// ServicePointManager.ServerCertificateValidationCallback (see Certificate).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace SoapStandIn
{
    public sealed class SoapServer : IDisposable
    {
        // One self-signed certificate per process: making an RSA key takes a while.
        private static readonly Lazy<X509Certificate2> _certificate = new Lazy<X509Certificate2>(() => CreateCertificate("CN=127.0.0.1"));
        private readonly ServiceHost _host;
        private readonly TcpListener _listener;
        private readonly int _innerPort;

        /// <summary>
        /// Starts the service object on https://127.0.0.1:port/path under the contract type given.
        /// </summary>
        public SoapServer(Type contractType, object service, int port, string path)
        {
            Certificate = _certificate.Value;
            _innerPort = FreePort();
            _host = new ServiceHost(service, new Uri("http://127.0.0.1:" + _innerPort + "/"));
            var behavior = _host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            behavior.InstanceContextMode = InstanceContextMode.Single;
            // Mono's dispatcher sends a thrown FaultException's reason only with this set.
            behavior.IncludeExceptionDetailInFaults = true;
            var endpoint = _host.AddServiceEndpoint(contractType, new BasicHttpBinding(), path);
            // .NET's ServiceHost applies contract behaviors declared on the service class; Mono's does not.
            foreach (var declared in service.GetType().GetCustomAttributes(typeof(IContractBehavior), true))
                endpoint.Contract.Behaviors.Add((IContractBehavior)declared);
            _host.Open();
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(AcceptLoop);
        }

        public X509Certificate2 Certificate { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        // Decrypts the caller's stream and relays the plain HTTP to the WCF host, both ways.
        private async Task Serve(TcpClient client)
        {
            using (client)
            using (var inner = new TcpClient())
            {
                try
                {
                    var tls = new SslStream(client.GetStream());
                    await tls.AuthenticateAsServerAsync(Certificate, false, SslProtocols.Tls12, false);
                    await inner.ConnectAsync(IPAddress.Loopback, _innerPort);
                    var plain = inner.GetStream();
                    await Task.WhenAny(Pump(tls, plain), Pump(plain, tls));
                }
                catch (IOException) { }
                catch (AuthenticationException) { }
                catch (SocketException) { }
            }
        }

        private static async Task Pump(Stream from, Stream to)
        {
            var buffer = new byte[8192];
            int read;
            while ((read = await from.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                await to.WriteAsync(buffer, 0, read);
                await to.FlushAsync();
            }
        }

        /// <summary>A self-signed certificate for the subject with an exportable RSA key (the SBR/Ralrenex stand-ins use it too).</summary>
        public static X509Certificate2 CreateCertificate(string subject)
        {
            var random = new SecureRandom();
            var keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys;
            System.Security.Cryptography.RSAParameters parameters;
            do
            {
                keys = keyGenerator.GenerateKeyPair();
                parameters = DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)keys.Private);
            }
            // Mono's TLS hands the key's numbers on at their full width and fails the handshake when one starts with a zero byte.
            while (new[] { parameters.D, parameters.P, parameters.Q, parameters.DP, parameters.DQ, parameters.InverseQ }.Any(part => part[0] == 0));
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name(subject);
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
            generator.SetPublicKey(keys.Public);
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("key", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "standin".ToCharArray(), random);
                return new X509Certificate2(pfx.ToArray(), "standin", X509KeyStorageFlags.Exportable);
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _host.Abort();
        }
    }
}
