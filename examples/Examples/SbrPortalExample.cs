using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using DraneTia.SbrPortal;

namespace Examples
{
    /// <summary>017: uploads an AV-XBRL annual-accounts file to the SBR gateway and reads its status, as the host does.</summary>
    internal static class SbrPortalExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: sbr https://127.0.0.1:PORT AVXBRL.xml [APIKEY]");
                return 2;
            }
            // Must run before the first request, because it sets the callback for the whole
            // process.
            TrustStandIn(new Uri(args[0]));
            var settings = SbrPortalSettingsProvider.GetDefaultConnectionSettings();
            settings.BaseAddress = args[0];
            var client = new SbrPortalClient(settings);
            string apiKey = args.Length > 2 ? args[2] : "example-key";

            var upload = client.UploadDocument(apiKey, null, DateTime.Today.AddMonths(1), File.ReadAllText(args[1]), "Annual accounts");
            Console.WriteLine("upload fault: " + (upload.HasFault ? upload.FaultCode + " " + upload.FaultMessage : "none"));
            Console.WriteLine("reference tag: " + upload.SbrReferenceTag);
            Console.WriteLine("received: " + client.DocumentUploadConfirmedAt);
            // The status query needs the reference tag, so it is made only after an upload without
            // a fault.
            if (upload.HasFault) return 1;

            var status = client.GetDocumentStatus(apiKey, upload.SbrReferenceTag);
            Console.WriteLine("status: " + status.PortalState + " " + status.PortalStateDescription);
            Console.WriteLine("latest announcement: " + status.MessageType + " " + status.MessageContent + " at " + status.TimestampReceived.ToString("u"));
            return status.HasFault ? 1 : 0;
        }

        /// <summary>The stand-ins make a certificate per run in Mono's HttpListener folder: trust exactly that one.</summary>
        internal static void TrustStandIn(Uri address)
        {
            // For port 8443 the file is ApplicationData/.mono/httplistener/8443.cer.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", address.Port + ".cer");
            // Without that file, certificate validation is left as it was.
            if (!File.Exists(file)) return;
            string trusted = new X509Certificate2(file).GetCertHashString();
            // Replaces any earlier callback process-wide. It accepts only a certificate whose hash
            // equals the file's, whatever chain errors were reported.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == trusted;
        }
    }
}
