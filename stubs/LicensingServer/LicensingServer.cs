// Stand-in for the maker's licence server: the Licensing SOAP 1.1 web service (LicensingWS) that
// 013's ClientLibrary calls. It listens on 127.0.0.1 only and ALWAYS REFUSES: it never returns a
// licence or a signature and signs nothing. Activation is refused, validate/update/cache refresh
// and release answer "licence released", relocation faults, there is no agreement and usage
// companies are refused. A request without the Basic authorization header or the API key gets a
// SOAP fault. Every answer is well-formed SOAP, so the client never falls back to its cached copy
// because of a dropped connection.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.LicensingServer
{
    public sealed class LicensingServer : IDisposable
    {
        private const string ServiceNamespace = "com.galbemex.odp.webservices.licensing.secure";
        private const string ExceptionNamespace = "com.galbemex.odp.webservices.exceptions";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public LicensingServer(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
        }

        public string Url { get; }

        /// <summary>The address the client takes as its serviceUrl.</summary>
        public string ServiceUrl => Url + "ODPWebservices/LicensingWSService";

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "Licence server stand-in" };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Write(context.Response, 500, Fault("soap:Server", e.Message, null));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XDocument request;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                request = XDocument.Parse(reader.ReadToEnd());
            }
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            if (operation.EndsWith("Request")) operation = operation.Substring(0, operation.Length - "Request".Length);

            string authorization = context.Request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Basic ") || authorization.Length == "Basic ".Length)
            {
                Write(context.Response, 500, Fault("soap:Client", "Not authorized", "MissingParameterException"));
                return;
            }
            // findAgreement carries the API key as its only argument.
            string apiKeyElement = operation == "findAgreement" ? "arg0" : "apiKey";
            if (!request.Descendants().Any(e => e.Name.LocalName == apiKeyElement && e.Value.Length > 0))
            {
                Write(context.Response, 500, Fault("soap:Client", "Missing parameter: API key", "MissingParameterException"));
                return;
            }

            var released = new XElement("licenseReleased", "true");
            switch (operation)
            {
                case "activateLicenseApplication":
                    Reply(context, operation, new XElement("return", new XElement("failureReason", "Activation refused"), new XElement("valid", "false")));
                    break;
                case "validateLicense":
                case "updateLicense":
                    Reply(context, operation, new XElement("return", released, new XElement("failureReason", "License released"), new XElement("valid", "false")));
                    break;
                case "updateLicenseCache":
                case "releaseCustomerLicense":
                    Reply(context, operation, new XElement("return", released, new XElement("containsChanges", "false")));
                    break;
                case "retrieveApplicationInstance":
                case "findAgreement":
                    Reply(context, operation);
                    break;
                case "importOrUpdateUsageCompanies":
                    Reply(context, operation, new XElement("return", new XElement("reason", "Usage companies refused"), new XElement("succeeded", "false")));
                    break;
                case "relocateApplicationInstance":
                    Write(context.Response, 500, Fault("soap:Client", "Relocation refused", "InvalidParameterException"));
                    break;
                default:
                    Write(context.Response, 500, Fault("soap:Client", "Unknown operation: " + action, null));
                    break;
            }
        }

        private static void Reply(HttpListenerContext context, string operation, params XElement[] content)
        {
            XNamespace ns = ServiceNamespace;
            Write(context.Response, 200, new XElement(ns + (operation + "Response"), new XAttribute(XNamespace.Xmlns + "ns", ServiceNamespace), content));
        }

        private static XElement Fault(string code, string message, string detailType)
        {
            XNamespace ns = ExceptionNamespace;
            return new XElement(Soap + "Fault",
                new XElement("faultcode", code),
                new XElement("faultstring", message),
                detailType == null ? null : new XElement("detail", new XElement(ns + detailType, new XElement("message", message))));
        }

        private static void Write(HttpListenerResponse response, int status, XElement body)
        {
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName), new XElement(Soap + "Body", body));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
