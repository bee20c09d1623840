/*
 * Carries the outcome of one license check: a pass/fail flag, a result type, accumulated failure
 * text, the license object, its per-module details and the modules found unlicensed. Internal
 * setters and the Add methods fill an instance in, and public members read it back. Every value
 * lookup serializes the license or a single detail to XML and runs an XPath query over it. It
 * returns the first match's text, or null when nothing matches or parsing fails. The expiration
 * date is the latest expirationDate among the stored details.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Galbemex.Licensing.Client.LicensingService;
using Galbemex.Core.v2.Diagnostics.Log;
using System.Xml.XPath;
using System.Xml;
using System.Xml.Serialization;

namespace Galbemex.Licensing.Client
{
    [Serializable]
    public class LicenseResponse
    {
        /// <summary>
        /// Shared by all instances; used for the debug trace of failures and for every caught
        /// lookup error.
        /// </summary>
        private static Logger m_logger = Galbemex.Core.v2.Services.GetLogger("Galbemex.Licensing.Client.ClientLibrary");

        private bool result;
        private license m_license;
        private DateTime m_lastOnlineCheck;
        /// <summary>
        /// Filled only through AddLicenseDetail; duplicates are kept in insertion order.
        /// </summary>
        private Collection<licenseDetail> licenseFileDetails = new Collection<licenseDetail>();
        /// <summary>
        /// Starts empty, so the first AddFailureReason message replaces it without a leading
        /// newline.
        /// </summary>
        private string failureReason = "";
        private Collection<string> noAccessToModules = new Collection<string>();


        /// <summary>
        /// Both constructors mark the result Offline; callers change ResultType afterwards through
        /// its internal setter.
        /// </summary>
        public LicenseResponse(bool result)
        {
            this.Result = result;
            this.ResultType = ResultTypes.Offline;
        }

        public LicenseResponse(bool result, string failureReason)
        {
            m_logger.Debug(String.Format("Failure: {0}", failureReason));
            this.FailureReason = failureReason;
            this.Result = result;
            this.ResultType = ResultTypes.Offline;
        }

        public string FailureReason
        {
            get { return failureReason; }
            internal set { failureReason = value; }
        }

        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Returns the live collection, so changes a caller makes are seen by the lookups and by
        /// the expiration date.
        /// </summary>
        public Collection<licenseDetail> LicenseFileDetails
        {
            get { return licenseFileDetails; }
        }

        public Collection<string> NotLicensedModules
        {
            get { return noAccessToModules; }
        }

        public DateTime LastOnlineCheckDate
        {
            get
            {
                return m_lastOnlineCheck;
            }
            internal set
            {
                m_lastOnlineCheck = value;
            }
        }

        /// <summary>
        /// Recomputed on every read; see GetLicenseExpirationDate.
        /// </summary>
        public DateTime LicenseExpirationDate
        {
            get
            {
                return GetLicenseExpirationDate();
            }
        }

        public ResultTypes ResultType { get; internal set; }

        /// <summary>
        /// Finds the first element named elementName anywhere in the main license and returns its
        /// text, including the text of its descendants. Returns null when the license was never
        /// set, when the name is not a valid XPath step, or when no element matches. In the first
        /// case the NullReferenceException from serializing null is caught and logged.
        /// </summary>
        public string GetValueFromLicense(string elementName)
        {

            // This name is served from the stored field, formatted with the current culture, not
            // read from the license XML.
            if (elementName == "LastOnlineCheckDate")
                return LastOnlineCheckDate.ToString();

            try
            {
                XPathNavigator nav = GetLicenseXPathNav(m_license);
                // The "//" prefix searches at any depth, so when a name occurs more than once the
                // first element in document order wins.
                XPathExpression query = nav.Compile("//" + elementName);
                XPathNodeIterator iterator = nav.Select(query);

                if (iterator.MoveNext())
                {
                    return iterator.Current.Value;
                }
            }
            catch (XPathException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license, element name:" + elementName, e);
            }
            catch (NullReferenceException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license, element name:" + elementName, e);
            }

            return null;
        }

        /// <summary>
        /// Same lookup confined to one serialized detail; a null detail falls back to searching the
        /// whole license.
        /// </summary>
        public string GetValueFromLicense(string elementName, licenseDetail licenseDetail)
        {
            if (licenseDetail == null)
                return GetValueFromLicense(elementName);

            try
            {
                XPathNavigator nav = GetLicenseXPathNav(licenseDetail);
                XPathExpression query = nav.Compile("//" + elementName);
                XPathNodeIterator iterator = nav.Select(query);

                if (iterator.MoveNext())
                {
                    return iterator.Current.Value;
                }
            }
            catch (XPathException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license, element name:" + elementName, e);
            }
            catch (NullReferenceException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license, element name:" + elementName, e);
            }
            return null;

        }

        /// <summary>
        /// Collects the text of every idLicenseProduct element under
        /// licenseProducts/licenseProduct, in document order; with no match or a caught error the
        /// array is empty, not null.
        /// </summary>
        public string[] GetProductIdsFromLicense()
        {
            List<string> productIds = new List<string>();
            try
            {
                XPathNavigator nav = GetLicenseXPathNav(m_license);
                XPathExpression query = nav.Compile("//licenseProducts/licenseProduct/idLicenseProduct");
                XPathNodeIterator iterator = nav.Select(query);

                while (iterator.MoveNext())
                {
                    productIds.Add(iterator.Current.Value);
                }
            }
            catch (XPathException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license for products", e);
            }
            catch (NullReferenceException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license for products", e);
            }
            return productIds.ToArray();
        }

        /// <summary>
        /// For each product id whose InnerXml equals productId, reads the sibling element
        /// elementName through "../". A matching product without that sibling is skipped and the
        /// search continues. A null productId throws inside the try and yields null.
        /// </summary>
        public string GetValueFromLicenseProduct(string elementName, string productId)
        {
            try
            {
                XPathNavigator nav = GetLicenseXPathNav(m_license);
                XPathExpression query = nav.Compile("//licenseProducts/licenseProduct/idLicenseProduct");
                XPathNodeIterator iterator = nav.Select(query);               

                while (iterator.MoveNext())
                {
                    if (productId.Equals(iterator.Current.InnerXml))
                    {
                        XPathExpression innerQuery = iterator.Current.Compile("../" + elementName);
                        XPathNodeIterator innerIterator = iterator.Current.Select(innerQuery);
                        if (innerIterator.MoveNext())
                        {
                            return innerIterator.Current.Value;
                        }
                    }
                }
            }
            catch (XPathException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license products, element name:" + elementName, e);
            }
            catch (NullReferenceException e)
            {
                m_logger.Error("ClientLibrary - Unable to parse license products, element name:" + elementName, e);
            }
            return null;
        }

        /// <summary>
        /// Delegates to the first stored detail whose id is flagged as specified and equals
        /// licenseDetailId; returns null when none matches, so a detail without the flag never
        /// matches.
        /// </summary>
        public string GetValueFromLicense(string elementName, long licenseDetailId)
        {
            foreach (licenseDetail licenseDetail in licenseFileDetails)
            {
                if (licenseDetail.idLicenseDetailSpecified && licenseDetail.idLicenseDetail == licenseDetailId)
                {
                    return GetValueFromLicense(elementName, licenseDetail);
                }
            }

            return null;
        }

        #region utility functions
        /// <summary>
        /// Parses both strings with the invariant culture as UTC and returns the later one
        /// unchanged; on a tie the first wins. Example: "2020-01-01" and "2021-06-30" give
        /// "2021-06-30". Unparseable input throws FormatException.
        /// </summary>
        private static string GetStartDate(string dateStr1, string dateStr2)
        {
            DateTime dt1 = DateTime.Parse(dateStr1, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal);
            DateTime dt2 = DateTime.Parse(dateStr2, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal);

            if (dt1.CompareTo(dt2) >= 0)
            {
                return dateStr1;
            }
            else
            {
                return dateStr2;
            }
        }

        /// <summary>
        /// Mirror of GetStartDate that returns the earlier string; on a tie the second wins, so the
        /// same inputs give "2020-01-01".
        /// </summary>
        private static string GetEndDate(string dateStr1, string dateStr2)
        {
            DateTime dt1 = DateTime.Parse(dateStr1, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal);
            DateTime dt2 = DateTime.Parse(dateStr2, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal);

            if (dt1.CompareTo(dt2) < 0)
            {
                return dateStr1;
            }
            else
            {
                return dateStr2;
            }
        }

        /// <summary>
        /// Gathers every detail's expirationDate, sorts ascending and returns the last, the latest.
        /// A date never set holds DateTime.MinValue and sorts first, so it only decides the result
        /// when all are unset. With no details the result is DateTime.MinValue as well.
        /// </summary>
        private DateTime GetLicenseExpirationDate()
        {
            if (licenseFileDetails == null)
            {
                return new DateTime();
            }

            List<DateTime> dates = new List<DateTime>();

            foreach(licenseDetail moduleLicense in licenseFileDetails)
            {
                dates.Add(moduleLicense.expirationDate);
            }

            try
            {
                dates.Sort();
            }
            catch (InvalidOperationException e)
            {
                m_logger.Error("ClientLibrary - Unable to sort license expiration dates", e);
            }

            if (dates.Count > 0)
            {
                return dates[dates.Count - 1];
            }
            else
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Serializes the object with an XmlSerializer for its runtime type into an in-memory UTF-8
        /// buffer, then loads that buffer into a read-only XPathDocument. A null argument throws at
        /// GetType, and every caller catches that.
        /// </summary>
        private XPathNavigator GetLicenseXPathNav(object licenseObject)
        {
            XmlSerializer mySerializer = new XmlSerializer(licenseObject.GetType());
            Stream memStream = new MemoryStream();
            XmlTextWriter myWriter = new XmlTextWriter(memStream, System.Text.Encoding.UTF8);
            mySerializer.Serialize(myWriter, licenseObject);
            myWriter.Flush();
            // The writer leaves the stream at its end; without rewinding, the reader would find no
            // XML.
            memStream.Seek(0, SeekOrigin.Begin);
            XPathDocument xdoc = new XPathDocument(new StreamReader(memStream, System.Text.Encoding.UTF8));
            return xdoc.CreateNavigator();
        }
        #endregion

        #region internal methods
        /// <summary>
        /// Write-only; it must be set before the license-wide lookups run, or they return null or
        /// an empty array.
        /// </summary>
        internal license License
        {
            set { m_license = value; }
        }

        internal void AddLicenseDetail(licenseDetail licenseFileDetail)
        {
            licenseFileDetails.Add(licenseFileDetail);
        }

        /// <summary>
        /// A null array throws; each element is appended even if it is already present.
        /// </summary>
        internal void AddLicenseDetail(licenseDetail[] licFileDetails)
        {
            foreach (licenseDetail licenseDetail in licFileDetails)
            {
                licenseFileDetails.Add(licenseDetail);
            }
        }

        internal void AddNotLicensedModule(string moduleId)
        {
            noAccessToModules.Add(moduleId);
        }

        /// <summary>
        /// Appends with a newline separator: starting empty, "A" then "B" gives "A\nB".
        /// </summary>
        internal void AddFailureReason(string message)
        {
            if (string.IsNullOrEmpty(failureReason))
            {
                failureReason = message;
            }
            else
            {
                failureReason = failureReason + "\n" + message;
            }
        }

        #endregion
    }
}
