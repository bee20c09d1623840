using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;
using DraneTia.SbrPortal.Properties;


namespace DraneTia.SbrPortal
{
	public sealed class RequestBuilder : IRequestBuilder
    {
        #region Private Constants

        private const string _avXbrlBasePath = "avXbrl/";
        private const string _avXbrlNamespaceTag = "xbrli";
        private const string _avXbrlNamespaceUri = "http://www.xbrl.org/2003/instance";

        #endregion

        #region Private Members
        /// <summary>
        /// These fields are static but are assigned by each constructor call, so every instance
        /// shares the most recently built manager and path.
        /// </summary>
        private static XmlNamespaceManager _xmlNamespaceManager;
        private static string _xbrlPeriodXPath;

        #endregion

        #region Construction
        public RequestBuilder()
        {
            _xmlNamespaceManager = new XmlNamespaceManager(new NameTable());
            _xmlNamespaceManager.AddNamespace(_avXbrlNamespaceTag, _avXbrlNamespaceUri);
            // The result is "xbrlContent/xbrli:xbrl/xbrli:context/xbrli:period/", and the element
            // name is appended to it. SelectSingleNode takes the first context in document order.
            _xbrlPeriodXPath = string.Format(CultureInfo.InvariantCulture,
                "xbrlContent/{0}:xbrl/{0}:context/{0}:period/",
                _avXbrlNamespaceTag);
        }
        #endregion

        #region IRequestBuilder implementation
        public SbrUploadService.uploadDocumentServiceRequest CreateUploadDocumentRequest(
            string apiKey, 
            DateTime acknowledgementExpiryDate, 
            string referenceTag, 
            string xbrlContent,
            string documentDescription)
		{
			if (String.IsNullOrEmpty(apiKey))
			{
				throw new ArgumentException("apiKey is required");
			}

			// An empty referenceTag is allowed, since UploadDocument passes string.Empty; only
			// null is rejected.
			if (referenceTag == null)
			{
				throw new ArgumentNullException("referenceTag");
			}

			if (String.IsNullOrEmpty(xbrlContent))
			{
				throw new ArgumentException("xbrlContent is required");
			}

			if (String.IsNullOrEmpty(documentDescription))
			{
				throw new ArgumentException("documentDescription is required");
			}

			// Parsing first means malformed XML fails as SbrPortalException before any request is
			// built.
			XmlDocument xbrlDoc = ParseToXmlDocument(xbrlContent);

			return new SbrUploadService.uploadDocumentServiceRequest
            {
				apiKey = apiKey,
                documentDetails = CreateUploadRequestDetails(
                    acknowledgementExpiryDate, 
                    documentDescription, 
                    referenceTag, 
                    xbrlDoc)
			};
		}

        private SbrUploadService.DocumentUploadRequestVO CreateUploadRequestDetails(
            DateTime acknowledgementExpiryDate, 
            string documentDescription, 
            string referenceTag,
            XmlDocument xbrlDoc)
        {
            var documentDetails = new SbrUploadService.DocumentUploadRequestVO();
            documentDetails.companyNumber = ExtractAvXbrlNodeValue("companyNumber", xbrlDoc);
            documentDetails.messageType = ExtractAvXbrlNodeValue("messageType", xbrlDoc);

            // PiTag is not actually used, but the server requires that we supply one
            documentDetails.piTag = String.Empty;

            documentDetails.description = documentDescription;
            documentDetails.referenceTag = referenceTag;

            // Encode the xbrlContent element as UTF-8, i.e. convert it into an array of bytes.
            string xbrlContent = ExtractAvXbrlNodeValue("xbrlContent", xbrlDoc, true);
            // For example, content "<a/>" becomes the bytes 3C 61 2F 3E, which encode as
            // "PGEvPg==".
            documentDetails.xbrlContent = Convert.ToBase64String(Encoding.UTF8.GetBytes(xbrlContent));

            documentDetails.expiryDate = FormatDateToString(acknowledgementExpiryDate);
            documentDetails.expiryDateSpecified = true;

            // This needs both startDate and endDate. A document with only an instant period fails
            // here with SbrPortalException.
            ExtractAndSetDocumentPeriodData(xbrlDoc, documentDetails);
            return documentDetails;
        }

        /// <summary>
        /// Inspect the document period element(s) in the accounts in the XBRL Associeerd document
        /// and add appropriate elements to the wrapper element of the Upload Document Service request
        /// </summary>
        /// <param name="xbrlDoc">The Xbrl document to inspect.</param>
        /// <param name="requestDetails">The UploadDocument service request object to be updated.</param>
        /// <exception cref="System.FormatException">Thrown if the accounts document period dates are not in YYYY-MM-DD format.</exception>
        private static void ExtractAndSetDocumentPeriodData(XmlDocument xbrlDoc, SbrUploadService.DocumentUploadRequestVO requestDetails)
        {
            // Format is until March 2011 or so in accounts POs
            // <xbrli:period><xbrli:instant>2010-03-31</xbrli:instant></xbrli:period>
            // Now is
            // <xbrli:period><xbrli:startDate>2010-04-01</xbrli:startDate><xbrli:endDate>2011-03-31</xbrli:endDate></xbrli:period>

            // Unfortunatly the disparity between the AVXBRL format and the request structure means that we
            // must do proper parsing here instead of simply writing around the AVXBRL elements.
            string periodStartDate = ReadDocumentPeriodValue(_avXbrlNamespaceTag, "startDate", xbrlDoc);
            requestDetails.periodStartDate = periodStartDate;
            string periodEndDate = ReadDocumentPeriodValue(_avXbrlNamespaceTag, "endDate", xbrlDoc);
            requestDetails.periodEndDate = periodEndDate;

            requestDetails.periodStartDateSpecified = true;
            requestDetails.periodEndDateSpecified = true;
        }

        /// <summary>
        /// Parse xbrlContent into a new XmlDocument instance thus verifying that the xbrlContent is indeed XML.
        /// </summary>
        /// <param name="xbrlContent">The string containing the XML.</param>
        /// <returns>A new XmlDocument instance containing the XML in xbrlContent.</returns>
        /// <exception cref="DraneTia.SbrPortal.SbrPortalException">Thrown if the xbrlContent cannot be parsed as XML.</exception>
        private static XmlDocument ParseToXmlDocument(string xbrlContent)
        {
            var doc = new XmlDocument();
            using (var reader = new StringReader(xbrlContent))
            {
                try
                {
                    doc.Load(reader);
                }
                catch (XmlException ex)
                {
                    throw new SbrPortalException(Resources.ExceptionAvXbrlNoXml, ex);
                }
            }
            return doc;
        }

        /// <summary>
        /// Find the specified node, read its value and look for date in YYYY-MM-DD.
        /// </summary>
        /// <param name="dateElementTag">The node containing the date.</param>
        /// <returns>
        /// The date properly formatted for the Upload Document service.</returns>
        /// <exception cref="DraneTia.SbrPortal.SbrPortalException">Thrown if the value in the node read is not in YYYY-MM-DD format.</exception>
        private static string ReadDocumentPeriodValue(string _avXbrlNamespaceTag, string dateElementTag, XmlDocument xbrlDoc)
        {
            string dateElementName = dateElementTag;
            // A null or empty prefix gives an unqualified element name, which does not match
            // namespaced elements.
            if (!String.IsNullOrEmpty(_avXbrlNamespaceTag))
            {
                dateElementName = _avXbrlNamespaceTag + ":" + dateElementTag;
            }
            return ReadDocumentPeriodValue(dateElementName, xbrlDoc);
        }

        private static string ReadDocumentPeriodValue(string dateElementTag, XmlDocument xbrlDoc)
        {
            string dateValue = ExtractAvXbrlNodeValue(_xbrlPeriodXPath + dateElementTag, xbrlDoc);

            DateTime parsedDateValue;
            try
            {
                // The invariant culture is used so parsing does not depend on the machine's
                // regional settings. A missing node already throws before this point.
                parsedDateValue = DateTime.Parse(dateValue, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            }
            catch (Exception ex)
            {
                throw new SbrPortalException(
                    String.Format(CultureInfo.InvariantCulture, Resources.ExceptionUnknownDateFormat, dateElementTag, dateValue),
                    ex);
            }
            return FormatDateToString(parsedDateValue);
        }

        /// <summary>
        /// Find the specified node and return its inner text.
        /// </summary>
        /// <param name="subXPath">The path from the XBRL root node to the node to be found.</param>
        /// <returns>The inner text of the node found.</returns>
        /// <exception cref="DraneTia.SbrPortal.SbrPortalException">Thrown if the the document does not contain the node we're looking for.</exception>
        private static string ExtractAvXbrlNodeValue(string subXPath, XmlDocument xbrlDoc)
        {
            return ExtractAvXbrlNodeValue(subXPath, xbrlDoc, false);
        }

        /// <summary>
        /// Find the specified node and return its inner text or inner XML.
        /// </summary>
        /// <param name="subXPath">The path from the XBRL root node to the node to be found.</param>
        /// <param name="useInnerXml">If true, return the node's inner XML if it has any, its inner text otherwise.</param>
        /// <returns>The inner text or inner XML of the node found.</returns>
        /// <exception cref="DraneTia.SbrPortal.SbrPortalException">Thrown if the the document does not contain the node we're looking for.</exception>
        private static string ExtractAvXbrlNodeValue(string subXPath, XmlDocument xbrlDoc, bool useInnerXml)
        {
            string xPath = _avXbrlBasePath + subXPath;
            try
            {
                // The manager supplies the xbrli prefix; without it the prefixed XPath would
                // throw.
                XmlNode node = xbrlDoc.SelectSingleNode(xPath, _xmlNamespaceManager);
                if (useInnerXml)
                {
                    // A missing node makes the result null, and the resulting
                    // NullReferenceException is caught below and reported as the missing path.
                    return node.InnerXml;
                }
                else
                {
                    return node.InnerText;
                }
            }
            catch (Exception ex)
            {
                throw new SbrPortalException(
                    String.Format(CultureInfo.InvariantCulture, Resources.ExceptionAvXbrlNoAvXbrl, xPath),
                    ex);
            }
        }

        private static void RemoveAvXbrlNode(string elementTag, XmlDocument xbrlDoc)
        {
            XmlNode node = xbrlDoc.SelectSingleNode(_avXbrlBasePath + elementTag);
            node.ParentNode.RemoveChild(node);
        }

        private static string FormatDateToString(DateTime dateTime)
        {
            // The value is converted to UTC first, so a local-kind date can move to the previous
            // day. For example, 2011-03-31 00:00 local at UTC+2 becomes
            // "2011-03-30T22:00:00.000Z". The quoted separators keep the output independent of
            // culture.
            return dateTime.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture);
        }

        public SbrAnnouncementService.getAnnouncementsProcessRequest CreateGetAllDocumentStatusMessagesRequest(string apiKey, string documentReferenceTag)
		{
			if (String.IsNullOrEmpty(apiKey))
			{
				throw new ArgumentException("apiKey is required");
			}

			if (String.IsNullOrEmpty(documentReferenceTag))
			{
				throw new ArgumentException("documentReferenceTag is required");
			}

			return new SbrAnnouncementService.getAnnouncementsProcessRequest(apiKey, documentReferenceTag);
        }

        private static string XmlDocumentToBase64(XmlDocument document)
        {
            // Use UTF8 without a byte order mark.
            var encoding = new UTF8Encoding(false);
            using (var memoryStream = new MemoryStream())
            using (var writer = XmlWriter.Create(memoryStream,
                                                 new XmlWriterSettings
                                                 {
                                                     CloseOutput = false,
                                                     Indent = false,
                                                     OmitXmlDeclaration = false,
                                                     Encoding = encoding
                                                 }))
            {
                document.WriteTo(writer);
                writer.Flush();
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }
		#endregion
    }
}
