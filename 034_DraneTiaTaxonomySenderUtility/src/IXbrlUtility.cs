namespace DraneTia.TaxonomySender.Utility
{
    using System.Security.Cryptography.X509Certificates;
    using System.Xml;

    /// <summary>
    /// Service contract for XBRL utility methods.
    /// </summary>
    public interface IXbrlUtility
    {
        /// <summary>
        /// Signs the XBRL documents using the XBRL signing certificate. This is the de facto
        /// method for signing an XBRL document when an app.config is configured. To manually
        /// sign documents without the configuration file then look to the <see cref="SignXbrl(string, X509Certificate2, XmlSigningMethod)" />
        /// overload.
        /// </summary>
        /// <param name="unsignedXbrl">XBRL document as a string.</param>
        /// <returns>
        /// A signed <see cref="XmlDocument" />
        /// </returns>
        XmlDocument SignXbrl(string unsignedXbrl);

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
        XmlDocument SignXbrl(string unsignedXbrl, X509Certificate2 certificate, XmlSigningMethod signingMethod);
    }
}
