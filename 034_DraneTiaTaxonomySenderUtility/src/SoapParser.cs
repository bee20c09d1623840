namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Convenience class for parsing soap messages
    /// </summary>
    public static class SoapParser
    {
        /// <summary>
        /// Gets the object in a soap body.
        /// </summary>
        /// <typeparam name="T">Type to parse from the body.</typeparam>
        /// <param name="soapEnvelope">The soap envelope.</param>
        /// <returns></returns>
        public static T GetSoapBodyObject<T>(XElement soapEnvelope) where T : class
        {
            if (soapEnvelope == null)
            {
                throw new ArgumentNullException("soapEnvelope");
            }

            // The Body element is looked up in the same namespace as the envelope, so SOAP 1.1 and
            // 1.2 envelopes both resolve. If there is no Body, body is null and the next line
            // throws NullReferenceException.
            var body = soapEnvelope.Element(XName.Get("Body", soapEnvelope.Name.NamespaceName));
            // Only the first child of Body is read. An empty Body makes First throw
            // InvalidOperationException rather than return null.
            var element = body.Elements().First();

            try
            {
                return XmlUtility.DeserializeDataContract<T>(element);
            }
            catch (SerializationException)
            {
                // A body that does not match the data contract of T yields null instead of an
                // exception. Callers cannot tell this from a missing object.
                return default(T);
            }
        }
    }
}
