using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using DraneTia.TaxonomySender.Utility;

namespace Examples
{
    /// <summary>034: signs an XBRL file with the certificate of a PFX and checks the signature.</summary>
    internal static class XbrlSignExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: xbrlsign XBRL.xml CERT.pfx PASSWORD [Enveloping|Enveloped]");
                return 2;
            }
            var certificate = new X509Certificate2(args[1], args[2], X509KeyStorageFlags.Exportable);
            // Parsing ignores case, so "enveloped" works. An unknown name throws
            // ArgumentException.
            var method = args.Length > 3 ? (XmlSigningMethod)Enum.Parse(typeof(XmlSigningMethod), args[3], true) : XmlSigningMethod.Enveloping;
            XmlDocument signed = new XbrlUtility().SignXbrl(File.ReadAllText(args[0]), certificate, method);
            Console.WriteLine(signed.OuterXml);

            var signedXml = new SignedXml(signed);
            // Uses the first Signature element in the XML-DSig namespace. If there is none, null
            // is cast and LoadXml throws.
            signedXml.LoadXml((XmlElement)signed.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // With true, only the signature is checked against the certificate's key. The
            // certificate chain is not validated.
            bool verified = signedXml.CheckSignature(certificate, true);
            Console.WriteLine(method + " signature verified: " + verified);
            return verified ? 0 : 1;
        }
    }
}
