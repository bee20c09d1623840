using System;
using System.Deployment.Internal.CodeSigning;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security.Principal;
using System.Xml;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Signs and verifies request xml with a certificate.
    /// </summary>
    public static class XmlRequestSigner
    {
        private const string SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
        private const string DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

        /// <summary>
        /// Signs the supplied xml and places the signature in the first child of the root element.
        /// </summary>
        /// <param name="xml">Xml to sign</param>
        /// <param name="certificate">Certificate holding the private key</param>
        /// <returns>The signed xml</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public static string SignXml(string xml, X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            // Registers the RSA-SHA256 description under its URI, which SignedXml needs in order
            // to resolve that signature method. Repeating the registration on every call
            // overwrites the same entry.
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), SignatureMethod);

            // Provider type 24 is the RSA provider with AES support, which handles SHA-256. The
            // key container is in the machine store and named per Windows user, and the current
            // user is given full control over it.
            // Off Windows (Mono) there is no Windows user: WindowsIdentity.User throws there, so the
            // container is named without it and gets no access rule.
            SecurityIdentifier user = Environment.OSVersion.Platform == PlatformID.Win32NT ? WindowsIdentity.GetCurrent().User : null;
            var cspParameters = new CspParameters(24)
            {
                KeyContainerName = "XML_DISG_RSA_KEY_" + user?.ToString(),
                Flags = CspProviderFlags.UseMachineKeyStore
            };
            if (user != null)
            {
                var accessRule = new CryptoKeyAccessRule(user, CryptoKeyRights.FullControl, AccessControlType.Allow);
                cspParameters.CryptoKeySecurity = new CryptoKeySecurity();
                cspParameters.CryptoKeySecurity.SetAccessRule(accessRule);
            }

            using (var rsa = new RSACryptoServiceProvider(cspParameters))
            {
                // The certificate's private key must be exportable, because its parameters are
                // copied as XML into the provider above.
                rsa.FromXmlString(certificate.PrivateKey.ToXmlString(true));

                var document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(xml);

                var signedXml = new SignedXml(document) { SigningKey = rsa };
                signedXml.SignedInfo.SignatureMethod = SignatureMethod;

                var reference = new Reference();
                // An empty Uri with the enveloped transform signs the whole document except the
                // Signature element itself.
                reference.Uri = string.Empty;
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigExcC14NTransform());
                reference.DigestMethod = DigestMethod;
                signedXml.AddReference(reference);

                signedXml.ComputeSignature();
                XmlElement signature = signedXml.GetXml();
                // The signature is placed inside the root's first child, which is SIGNONMSGSRQ in
                // requests built by GetRequest.
                document.DocumentElement.FirstChild.AppendChild(document.ImportNode(signature, true));

                using (var ms = new MemoryStream())
                using (var writer = XmlWriter.Create(ms, CommunicatorBase.XmlWriterSettings))
                {
                    document.Save(writer);
                    // Saving with the shared settings keeps code page 1252 and the XML
                    // declaration, matching unsigned requests.
                    return CommunicatorBase.XmlWriterSettings.Encoding.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                }
            }
        }

        /// <summary>
        /// Verifies the signature of the supplied xml.
        /// </summary>
        /// <param name="xml">Signed xml</param>
        /// <param name="certificate">Certificate holding the public key</param>
        /// <returns>Whether the signature is valid</returns>
        public static bool VerifyXml(string xml, X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), SignatureMethod);

            var document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);

            var signedXml = new SignedXml(document);
            XmlNodeList signatures = document.GetElementsByTagName("Signature");
            // Only the first element named Signature is checked. If no such element exists, the
            // lookup returns null and LoadXml fails.
            signedXml.LoadXml((XmlElement)signatures[0]);

            return signedXml.CheckSignature((RSACryptoServiceProvider)certificate.PublicKey.Key);
        }
    }
}
