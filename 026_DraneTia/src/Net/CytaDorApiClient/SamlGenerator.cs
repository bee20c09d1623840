/*
 * Builds a SAML 2.0 Response asserting that the given email address has logged on, signs it with
 * the private key of a base64-encoded certificate, and returns the signed XML as base64 of its
 * UTF-8 bytes. GenerateSsoSaml creates the unsigned document first. It then computes an enveloped
 * XML-DSig signature over the Response element, found by its ID, and inserts the signature into
 * that element.
 */
using System;
using System.Globalization;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace DraneTia.Net.CytaDorApiClient
{
    public static class SamlGenerator
    {
        public static string GenerateSsoSaml(string certificateData, string emailAddress, string samlLogOnUrl)
        {
            if (certificateData == null)
            {
                throw new ArgumentNullException(nameof(certificateData));
            }

            if (samlLogOnUrl == null)
            {
                throw new ArgumentNullException(nameof(samlLogOnUrl));
            }

            // The leading underscore keeps the ID a valid XML name, since a Guid may start with a
            // digit; the same value is the signature reference target and the SessionIndex.
            var responseId = "_" + Guid.NewGuid().ToString();
            var doc = CreateSamlResponse(emailAddress, responseId, samlLogOnUrl);
            AddSignatureToDocument(responseId, doc, certificateData);

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
        }

        private static void AddSignatureToDocument(string responseId, XmlDocument doc, string certificateData)
        {
            // certificateData must be base64 of a certificate that includes its private key, such
            // as a password-less PKCS#12 file, because SignDoc signs with PrivateKey.
            var certData = Convert.FromBase64String(certificateData);
            using var cert2 = new X509Certificate2(certData);
            var sig = SignDoc(doc, cert2, responseId);
            // Whitespace is not preserved on load, so child 0 is the Issuer and child 1 the
            // Status, and the signature lands between them. The enveloped transform leaves the
            // signature out of the digest, so inserting it after signing does not change what was
            // signed.
            doc.DocumentElement.InsertBefore(sig, doc.DocumentElement.ChildNodes[1]);
        }

        private static XmlDocument CreateSamlResponse(string emailAddress, string responseId, string samlLogOnUrl)
        {
            var invariantCulture = CultureInfo.InvariantCulture;
            // Placeholders: {0} is the Response ID and SessionIndex, {1} the issue time, and {2}
            // that time plus five minutes as the validity end. {3} is a separate Assertion ID, and
            // {4} and {5} are the escaped email and destination. The "o" format writes round-trip
            // UTC timestamps, and a null email becomes an empty NameID.
            var xmlText = string.Format(
                          invariantCulture,
                          @"<?xml version=""1.0"" encoding=""UTF-8""?>
                <saml2p:Response xmlns:saml2 = ""urn:oasis:names:tc:SAML:2.0:assertion"" ID=""{0}"" Version=""2.0"" IssueInstant=""{1:o}"" Destination=""{5}"" xmlns:saml2p=""urn:oasis:names:tc:SAML:2.0:protocol"">
                    <saml2:Issuer>DraneTia</saml2:Issuer>
                    <saml2p:Status>
                        <saml2p:StatusCode Value=""urn:oasis:names:tc:SAML:2.0:status:Success"" />
                    </saml2p:Status>
                    <saml2:Assertion Version=""2.0"" ID=""{3}"" IssueInstant=""{1:o}"">
                        <saml2:Issuer>DraneTia</saml2:Issuer>
                        <saml2:Subject>
                            <saml2:NameID Format=""urn:oasis:names:tc:SAML:2.0:nameid-format:persistent"">{4}</saml2:NameID>
                            <saml2:SubjectConfirmation Method=""urn:oasis:names:tc:SAML:2.0:cm:sender-vouches"">
                                <saml2:SubjectConfirmationData NotOnOrAfter=""{2:o}"" />
                            </saml2:SubjectConfirmation >
                        </saml2:Subject >
                        <saml2:Conditions NotBefore=""{1:o}"" NotOnOrAfter=""{2:o}"" />
                        <saml2:AuthnStatement AuthnInstant=""{1:o}"" SessionIndex= ""{0}"">
                            <saml2:AuthnContext>
                                <saml2:AuthnContextClassRef>urn:oasis:names:tc:SAML:2.0:ac:classes:Password</saml2:AuthnContextClassRef>
                            </saml2:AuthnContext>
                        </saml2:AuthnStatement>
                    </saml2:Assertion>
                </saml2p:Response>",
                          responseId,
                          DateTime.UtcNow,
                          DateTime.UtcNow.AddMinutes(5),
                          "_" + Guid.NewGuid().ToString(),
                          SecurityElement.Escape(emailAddress),
                          SecurityElement.Escape(samlLogOnUrl));

            var doc = new XmlDocument();
            doc.LoadXml(xmlText);
            return doc;
        }

        private static XmlElement SignDoc(XmlDocument doc, X509Certificate2 cert2, string referenceValue)
        {
            var signedXml = new SignedXml(doc)
            {
                SigningKey = cert2.PrivateKey
            };

            var reference = new Reference();
            reference.Uri = string.Empty;
            // The "#" prefix points the reference at the element whose ID attribute equals
            // responseId, so the whole Response is signed.
            reference.Uri = "#" + referenceValue;

            var xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(xmlDsigEnvelopedSignatureTransform);

            signedXml.AddReference(reference);

            // Embeds the certificate in KeyInfo so the receiver can check the signature without a
            // separate copy of it.
            var keyInfo = new KeyInfo();
            var clause = new KeyInfoX509Data(cert2);
            keyInfo.AddClause(clause);

            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();

            return signedXml.GetXml();
        }
    }
}
