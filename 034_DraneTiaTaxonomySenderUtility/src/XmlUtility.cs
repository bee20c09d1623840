namespace DraneTia.TaxonomySender.Utility
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Cryptography.Xml;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using DraneTia.TaxonomySender.Utility.Properties;
    
    /// <summary>
    /// Exposes Xml related helper methods such as signing.
    /// </summary>
    public static class XmlUtility
    {
        /// <summary>
        /// Signs the XML document using the supplied <paramref name="certificate" />.
        /// This is the low-level method that actually performs the crypto signing using
        /// the .NET&rsquo;s framework built-in signing toolkit.
        /// </summary>
        /// <param name="certificate">The X.509 certificate used to sign the XML document.</param>
        /// <param name="doc">The XML <see cref="XmlDocument" /> to be signed.</param>
        /// <param name="xmlSigningType">Type of the XML signing.</param>
        /// <returns>
        /// The signed XML <see cref="XmlDocument" />
        /// </returns>
        /// <exception cref="XmlSigningException">Thrown when the XML document cannot be signed.</exception>
        public static XmlDocument SignXmlDocument(X509Certificate certificate, XmlDocument doc, XmlSigningMethod xmlSigningType)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            
            try
            { 
                var signed = new XmlDocument();
                signed.XmlResolver = null;
                
                KeyInfo keyInfo = new KeyInfo();
                // The certificate is embedded in KeyInfo so a verifier can check the signature
                // without a separate copy of the certificate.
                keyInfo.AddClause(new KeyInfoX509Data(certificate));

                var signingCertificate = certificate as X509Certificate2;

                // The enveloped reference (empty Uri) resolves against the document itself.
                SignedXml signedXml = xmlSigningType == XmlSigningMethod.Enveloped ? new SignedXml(doc) : new SignedXml();
                // Inclusive C14N without comments. Whitespace and namespace declarations in
                // scope change the digest.
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
                // Without a private key no signing key is set, so ComputeSignature throws and the
                // failure is reported as an XmlSigningException.
                signedXml.SigningKey = signingCertificate != null && signingCertificate.HasPrivateKey
                    ? signingCertificate.PrivateKey
                    : null;
                signedXml.KeyInfo = keyInfo;

                if (xmlSigningType == XmlSigningMethod.Enveloping)
                {
                    // FirstChild is used as the Object's Id and as the reference target. If
                    // the document starts with an XML declaration or a comment, that node's
                    // name is used instead of the root element's name. Example: for a root
                    // named xbrl, the Id is "xbrl" and the reference Uri is "#xbrl".
                    string documentElementName = doc.FirstChild.LocalName;
                    var dataObject = new DataObject(documentElementName, string.Empty, string.Empty, doc.DocumentElement);
                    signedXml.AddObject(dataObject);

                    var documentElementReference = new Reference();
                    documentElementReference.Uri = "#" + documentElementName;
                    signedXml.AddReference(documentElementReference);

                    signedXml.ComputeSignature();

                    // then load the signed XML into the return document
                    signed.LoadXml(signedXml.GetXml().OuterXml);
                }
                else if (xmlSigningType == XmlSigningMethod.Enveloped)
                {
                    // An empty Uri references the whole document. The enveloped transform
                    // removes the Signature from the digest, so it can be appended afterwards.
                    var reference = new Reference(string.Empty);
                    reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                    signedXml.AddReference(reference);
                    signedXml.ComputeSignature();
                    var xmlDigitalSignature = signedXml.GetXml();
                    signed.LoadXml(doc.OuterXml);
                    signed.DocumentElement.AppendChild(signed.ImportNode(xmlDigitalSignature, true));
                }
                else if (xmlSigningType == XmlSigningMethod.Detached)
                {
                    // Detached is caught below and rethrown as XmlSigningException, like every
                    // other failure in this block.
                    throw new NotSupportedException();
                }
               
                // An enum value outside the three members leaves this as an empty document.
                return signed;
            }
            catch (Exception ex)
            {
                // Every failure, including ArgumentNull from the signing classes, becomes
                // XmlSigningException, with the cause kept as the inner exception.
                throw new XmlSigningException(Resources.ExceptionXmlSigning, ex);
            }
        }

        /// <summary>
        /// Deserializes the XML into an object of type <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">The type of object to be deserialized</typeparam>
        /// <param name="element">The XML <see cref="XElement" /> containing the serialized
        /// object.</param>
        /// <returns>
        /// A deserialized object of type <typeparamref name="T" />
        /// </returns>
        public static T DeserializeDataContract<T>(XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("soapEnvelope");
            }

            T returnValue = default(T);

            var reader = element.CreateReader();
            returnValue = XmlUtility.DeserializeDataContract<T>(reader);

            return returnValue;
        }

        /// <summary>
        /// Internally used deserialization.
        /// </summary>
        /// <typeparam name="T">The type of data that is <see cref="DataContractAttribute" /> decorated.</typeparam>
        /// <param name="reader">The reader containing the data to be deserialized</param>
        /// <returns>
        /// A deserialized object of type <typeparamref name="T" />
        /// </returns>
        internal static T DeserializeDataContract<T>(XmlReader reader)
        {
            T returnValue = default(T);
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            // The element's root name and namespace must match the data contract of T. Otherwise
            // ReadObject throws SerializationException, which SoapParser turns into null.
            returnValue = (T)serializer.ReadObject(reader);
            return returnValue;
        }
    }
}
