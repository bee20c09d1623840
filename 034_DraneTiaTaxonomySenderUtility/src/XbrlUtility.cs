namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml;
    using DraneTia.TaxonomySender.Utility.Properties;

    /// <summary>
    /// Exposes methods around XBRL such as signing. This class cannot be inherited.
    /// </summary>
    public sealed class XbrlUtility : IXbrlUtility
    {
        #region IXbrlUtility Members

        /// <summary>
        /// Signs the XBRL documents using the XBRL signing certificate. This is the de facto
        /// method for signing an XBRL document when an app.config is configured. To manually 
        /// sign documents without the configuration file then look to the <see cref="SignXbrl(string, X509Certificate2, XmlSigningMethod)" />
        /// overload.
        /// </summary>
        /// <param name="unsignedXbrl">XBRL document as a string.</param>
        /// <returns>A signed <see cref="XmlDocument" /></returns>
        public XmlDocument SignXbrl(string unsignedXbrl)
        {
            X509Certificate2 certificate = null;
            try
            {
                certificate = X509Certificate2ConfigSectionHandler.LoadXbrlSigningCertificate();
            }
            catch (ConfigurationException ex)
            {
                // Configuration problems are rewrapped, so callers of this overload only need to
                // catch XbrlSigningException. Other exceptions from opening the store pass through
                // unwrapped.
                throw new XbrlSigningException(ex.Message, ex);
            }

            // The configured path always signs enveloping: the result is a Signature element that
            // wraps the original document inside an Object.
            return this.SignXbrl(unsignedXbrl, certificate, XmlSigningMethod.Enveloping);
        }

        /// <summary>
        /// Signs the XBRL documents using the specified certificate.
        /// </summary>
        /// <param name="unsignedXbrl">XBRL document in string format.</param>
        /// <param name="certificate">Instance of <see cref="X509Certificate2" /> containing the details for the
        /// certificate that will be used for signing the XBRL document.</param>
        /// <param name="signingMethod">The signing method - <see cref="XmlSigningMethod" /></param>
        /// <returns>
        /// A signed <see cref="XmlDocument" />
        /// </returns>
        public XmlDocument SignXbrl(string unsignedXbrl, X509Certificate2 certificate, XmlSigningMethod signingMethod)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            var document = new XmlDocument();
            // With no resolver, external DTDs and entities in the input are not fetched while the
            // document loads.
            document.XmlResolver = null;
            // Malformed or null input throws from here, before the certificate's private key is
            // checked.
            document.LoadXml(unsignedXbrl);

            // This check comes before signing so that a certificate without a private key fails
            // with a clear message naming its subject. Otherwise XmlUtility would fail with its
            // general signing message.
            if (!certificate.HasPrivateKey)
            {
                throw new XbrlSigningException(
                    string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.ExceptionXbrlCertificatePrivateKeyMissing,
                    certificate.Subject));
            }

            try
            {
                document = XmlUtility.SignXmlDocument(certificate, document, signingMethod);
            }
            catch (XmlSigningException ex)
            {
                throw new XbrlSigningException(ex.Message, ex);
            }

            // The returned document is the new signed document built by XmlUtility, not the loaded
            // input.
            return document;
        }

        #endregion
    }
}
