/*
 * Tests the certificate and XML-signing utilities against the test certificate signer.pfx.
 * CertificateTests round-trip a certificate through password-protected framed text and files,
 * check the host wrapper that reports errors as data, and check enveloped, enveloping and refused
 * signatures. CertificateStoreTests need the certificate in the CurrentUser\My store, so they join
 * the "certificate store" collection, whose fixture adds it first and removes it afterwards.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using DraneTia.CytaDor.SystemUtilities;
using DraneTia.TaxonomySender.Utility;
using Xunit;

namespace Utilities.Tests
{
    public class CertificateTests
    {
        /// <summary>
        /// Minimal XBRL instance; the tamper test rewrites the text of its context element, so that
        /// text must stay as it is.
        /// </summary>
        internal const string Xbrl = "<xbrl xmlns=\"http://www.xbrl.org/2003/instance\"><context id=\"c1\">2026</context></xbrl>";

        [Fact]
        public void CertificateGoesToFramedTextAndBackFromAFileWithItsPassword()
        {
            using (var certificate = TestCertificate.Load())
            {
                // The text is protected with "pw", not the file's own password, so the reads below
                // show that the password given here is the one the text needs.
                string text = CertificateData.ToText(certificate, "pw");
                Assert.StartsWith("-- start X509 certificate --\r\n-- Subject name: " + TestCertificate.Subject, text);
                Assert.EndsWith("-- end X509 certificate --\r\n", text);

                string path = Path.GetTempFileName();
                File.WriteAllText(path, text);
                Assert.Equal(certificate.Thumbprint, CertificateData.FromFile(path, "pw").Thumbprint);
                Assert.Equal(certificate.Thumbprint, CertificateData.FromFile("signer.pfx", TestCertificate.Password).Thumbprint);
                Assert.True(CertificateData.FromText(text, "pw").HasPrivateKey);
                Assert.Throws<InvalidCertificateDataException>(() => CertificateData.FromFile(path, "wrong"));
                // Without the closing frame line, the text is rejected rather than read.
                Assert.Throws<InvalidCertificateDataException>(() => CertificateData.FromText(text.Replace("-- end X509 certificate --", ""), "pw"));
                Assert.Throws<InvalidCertificateDataException>(() => CertificateData.FromText(""));

                // The host wrapper returns an ErrorData whose Message is null on success and adds
                // each loaded certificate to the list passed in, so the two successful reads below
                // leave two entries.
                var host = new CytaDorCertificateData();
                var list = new ArrayList();
                Assert.Null(host.FromFileWithPassword(path, "pw", list).Message);
                string hostText = null;
                // hostText is filled through ref with framed text under password "x", which the
                // next call reads back.
                Assert.Null(host.ToTextWithPassword(certificate, "x", ref hostText).Message);
                Assert.Null(host.FromTextWithPassword(hostText, "x", list).Message);
                Assert.Equal(2, list.Count);

                // A missing file comes back as an Unknown error, not an exception, and adds
                // nothing to the list.
                ErrorData error = host.FromFile(path + ".missing", list);
                Assert.Equal(ErrorNumber.Unknown, error.ErrorNumber);
                Assert.Equal(2, list.Count);
                File.Delete(path);
            }
        }

        [Fact]
        public void EnvelopedSignatureVerifiesAndFailsWhenChanged()
        {
            using (var certificate = TestCertificate.Load())
            {
                // The enveloped form appends the Signature element as the root's last child.
                XmlDocument signed = new XbrlUtility().SignXbrl(Xbrl, certificate, XmlSigningMethod.Enveloped);
                Assert.Equal("Signature", signed.DocumentElement.LastChild.LocalName);
                Assert.True(XmlSignatureVerifier.VerifyXml(signed.OuterXml, certificate));
                // Changing the signed text breaks the digest; an unsigned document and malformed
                // XML also yield false rather than throwing.
                Assert.False(XmlSignatureVerifier.VerifyXml(signed.OuterXml.Replace(">2026<", ">2027<"), certificate));
                Assert.False(XmlSignatureVerifier.VerifyXml(Xbrl, certificate));
                Assert.False(XmlSignatureVerifier.VerifyXml("<broken", certificate));
            }
        }

        [Fact]
        public void EnvelopingSignatureWrapsTheDocument()
        {
            using (var certificate = TestCertificate.Load())
            {
                XmlDocument signed = new XbrlUtility().SignXbrl(Xbrl, certificate, XmlSigningMethod.Enveloping);
                AssertEnvelopingSignature(signed, certificate);
                // An enveloping signature is not the whole-document enveloped form the verifier accepts.
                Assert.False(XmlSignatureVerifier.VerifyXml(signed.OuterXml, certificate));
            }
        }

        [Fact]
        public void SigningRefusesAKeylessCertificateAndDetachedSignatures()
        {
            using (var certificate = TestCertificate.Load())
            using (var publicOnly = new X509Certificate2(certificate.RawData))
            {
                var utility = new XbrlUtility();
                // The wrapping exception names the certificate's subject.
                var keyless = Assert.Throws<XbrlSigningException>(() => utility.SignXbrl(Xbrl, publicOnly, XmlSigningMethod.Enveloping));
                Assert.Contains(TestCertificate.Subject, keyless.Message);
                var document = new XmlDocument();
                document.LoadXml(Xbrl);
                // The lower-level XmlUtility reports the same keyless case with its own
                // XmlSigningException.
                Assert.Throws<XmlSigningException>(() => XmlUtility.SignXmlDocument(publicOnly, document, XmlSigningMethod.Enveloping));
                var detached = Assert.Throws<XbrlSigningException>(() => utility.SignXbrl(Xbrl, certificate, XmlSigningMethod.Detached));
                // Detached signing fails with a NotSupportedException two wrappers deep.
                Assert.IsType<NotSupportedException>(detached.InnerException.InnerException);
            }
        }

        /// <summary>
        /// CheckSignature with true checks the signature only, so the self-signed certificate's
        /// chain is not validated; the XBRL must appear exactly once, inside the signature's Object
        /// element.
        /// </summary>
        internal static void AssertEnvelopingSignature(XmlDocument signed, X509Certificate2 certificate)
        {
            Assert.Equal("Signature", signed.DocumentElement.LocalName);
            var signedXml = new SignedXml(signed);
            signedXml.LoadXml(signed.DocumentElement);
            Assert.True(signedXml.CheckSignature(certificate, true));
            var wrapped = signed.GetElementsByTagName("xbrl", "http://www.xbrl.org/2003/instance");
            Assert.Equal(1, wrapped.Count);
            Assert.Equal("Object", wrapped[0].ParentNode.LocalName);
        }
    }

    /// <summary>
    /// Joining this collection gives these tests the store fixture, which adds the test certificate
    /// and its key container before them and removes them afterwards.
    /// </summary>
    [Collection("certificate store")]
    public class CertificateStoreTests
    {
        [Fact]
        public void StoreLookupFindsTheCertificateInDateWithItsKey()
        {
            var manager = new CertificateStoreManager();
            var subjects = new ArrayList();
            Assert.Null(manager.LoadCertificateSubjectsFromStore(CertificateStoreType.CurrentUser, subjects).Message);
            Assert.Contains(TestCertificate.Subject, subjects.Cast<string>());

            var found = new ArrayList();
            Assert.Null(manager.LoadCertificateFromStore(TestCertificate.Subject, CertificateStoreType.CurrentUser, found).Message);
            // The lookup by subject yields exactly one certificate, and it still finds its private
            // key.
            var certificate = Assert.IsType<X509Certificate2>(Assert.Single(found));
            Assert.True(certificate.HasPrivateKey);

            found.Clear();
            // A subject with no match is not an error: Message stays null and the list stays
            // empty.
            Assert.Null(manager.LoadCertificateFromStore("CN=Nobody", CertificateStoreType.CurrentUser, found).Message);
            Assert.Empty(found);
            // The subject loader refuses the CytaDor store type with this message.
            Assert.Equal("Unknown Store Location Type", manager.LoadCertificateSubjectsFromStore(CertificateStoreType.CytaDor, subjects).Message);
        }

        [Fact]
        public void ConfiguredCertificateSignsTheXbrl()
        {
            // With no certificate given, SignXbrl uses the configured one; the assertion shows it
            // signs in the enveloping form with the test certificate.
            XmlDocument signed = new XbrlUtility().SignXbrl(CertificateTests.Xbrl);
            using (var certificate = TestCertificate.Load())
            {
                CertificateTests.AssertEnvelopingSignature(signed, certificate);
            }

            var elsewhere = new X509Certificate2ConfigSectionHandler
            {
                StoreName = StoreName.My, StoreLocation = StoreLocation.CurrentUser,
                X509FindType = X509FindType.FindBySubjectName, FindValue = "Nobody Here"
            };
            // A find value with no match raises a ConfigurationException whose message names that
            // value.
            var missing = Assert.Throws<System.Configuration.ConfigurationException>(() => X509Certificate2ConfigSectionHandler.LoadXbrlSigningCertificate(elsewhere));
            Assert.Contains("Nobody Here", missing.Message);
        }
    }
}
