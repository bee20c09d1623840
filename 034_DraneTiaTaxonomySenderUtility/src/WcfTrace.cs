namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Static helper method for tracing WCF messages. Looking to the custom trace listener in this library for details.
    /// </summary>
    public static class WcfTrace
    {
        /// <summary>
        /// Extracts the SOAP envelope from the xml string.
        /// </summary>
        /// <param name="xml">SOAP XML string.</param>
        /// <param name="soapNamespace">The namespace that applies to the soap document.</param>
        /// <returns></returns>
        public static XElement ExtractSoapEnvelope(string xml, string soapNamespace)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new ArgumentException("xml is required");
            }

            if (string.IsNullOrEmpty(soapNamespace))
            {
                throw new ArgumentException("soap namespace is required");
            }

            // The string is loaded into an XmlDocument with no resolver, and that document is then
            // discarded. Only the XDocument parse below produces the result.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            XDocument document = XDocument.Parse(xml);
            // The first element in document order in the given namespace is returned, which is
            // normally the Envelope itself. The result is null when no element uses that
            // namespace.
            var soapElement = document.Descendants().Where(element => element.Name.Namespace == soapNamespace).FirstOrDefault();
            return soapElement;
        }
    }
}
