// Part of the stand-ins for the SBR gateway and the Ralrenex document service: a SOAP 1.1 server on
// https://127.0.0.1:<port>/ (Mono's HttpListener, which takes its certificate from the per-port files
// <port>.cer and <port>.pvk under ~/.config/.mono/httplistener; a self-signed one is made at start).
// It hands the first body element of each request to the service and wraps its answer in an envelope;
// a SoapFault becomes a SOAP fault.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using SoapStandIn;

namespace SbrRalrenexServices
{
    public sealed class SoapFault : Exception
    {
        public SoapFault(string code, string message) : base(message)
        {
            Code = code;
        }

        public string Code { get; }
    }

    public abstract class HttpsSoapListener : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener _listener = new HttpListener();

        protected HttpsSoapListener(int port)
        {
            Port = port;
            CertificateFile = InstallCertificate(port);
            _listener.Prefixes.Add("https://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public int Port { get; }

        /// <summary>The DER file of the certificate this server presents; callers trust exactly that one.</summary>
        public string CertificateFile { get; }

        /// <summary>Answers one request, given its first body element; returns the response body element.</summary>
        protected abstract XElement Answer(XElement request);

        public static string CertificateFileOf(int port) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", port + ".cer");

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            XElement body;
            try
            {
                XDocument request;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) request = XDocument.Load(reader);
                body = new XElement(Soap + "Body", Answer(request.Root.Element(Soap + "Body").Elements().First()));
            }
            catch (SoapFault fault)
            {
                context.Response.StatusCode = 500;
                body = new XElement(Soap + "Body", new XElement(Soap + "Fault",
                    new XElement("faultcode", "soapenv:" + fault.Code), new XElement("faultstring", fault.Message)));
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Soap), body);
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Writes a self-signed certificate for 127.0.0.1 and its key where Mono's HttpListener looks for them.</summary>
        private static string InstallCertificate(int port)
        {
            X509Certificate2 certificate = SoapServer.CreateCertificate("CN=127.0.0.1");
            string file = CertificateFileOf(port);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, certificate.RawData);
            byte[] blob = ((RSACryptoServiceProvider)certificate.PrivateKey).ExportCspBlob(true);
            // PVK file: magic, reserved, key type (exchange), not encrypted, no salt, blob length, blob.
            using (var writer = new BinaryWriter(File.Create(Path.ChangeExtension(file, ".pvk"))))
            {
                foreach (uint value in new uint[] { 0xb0b5f11e, 0, 1, 0, 0, (uint)blob.Length }) writer.Write(value);
                writer.Write(blob);
            }
            return file;
        }

        /// <summary>The text of the first descendant with this local name, whatever its namespace (null when absent).</summary>
        protected static string Value(XElement element, string localName)
        {
            foreach (var descendant in element.Descendants())
                if (descendant.Name.LocalName == localName) return descendant.Value;
            return null;
        }

        public void Dispose()
        {
            _listener.Close();
            File.Delete(CertificateFile);
            File.Delete(Path.ChangeExtension(CertificateFile, ".pvk"));
        }
    }
}
