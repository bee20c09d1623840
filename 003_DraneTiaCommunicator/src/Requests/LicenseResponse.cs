namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using DraneTia.Communicator.Utility;

    /// <summary>
    /// Response containing license information from Bos.
    /// </summary>
    public class LicenseResponse : ResponseBase
    {
        private string _contactVersion;
        private string _expDate;
        private string _licenseName;
        private string _reportingLicenseName;
        private string _serialNr;

        private LicenseResponse()
            : base()
        {
            // Lookups on the results ignore case, so "ABC" and "abc" share one entry.
            Modules = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            ExtraProperties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the modules.
        /// </summary>
        /// <value>The modules.</value>
        public Dictionary<string, bool> Modules { get; private set; }

        /// <summary>
        /// Gets the contact version if requested through <see cref="LicenseRequest.GetProperties"/>.
        /// </summary>
        /// <value>The contact version.</value>
        public string ContactVersion { get { return _contactVersion; } }

        /// <summary>
        /// Gets the license valid date.
        /// </summary>
        /// <value>The license valid date.</value>
        public string ExpDate { get { return _expDate; } }

        /// <summary>
        /// Gets the license name.
        /// </summary>
        /// <value>The name of the license.</value>
        public string LicenseName { get { return _licenseName; } }

        /// <summary>
        /// Gets the name of the reporting license.
        /// </summary>
        /// <value>The name of the reporting license.</value>
        public string ReportingLicenseName { get { return _reportingLicenseName; } }

        /// <summary>
        /// Gets the license serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNr { get { return _serialNr; } }

        /// <summary>
        /// Gets the extra properties.
        /// </summary>
        /// <value>The extra properties.</value>
        public Dictionary<string, string> ExtraProperties { get; private set; }

        /// <summary>
        /// Loads the body.
        /// </summary>
        /// <param name="response">The response.</param>
        protected override void LoadBody(XmlNode response)
        {
            // Request must be a LicenseRequest that was set before Load; any other type makes it
            // null and the loop throws.
            var request = Request as LicenseRequest;
            foreach (string module in request.Modules)
            {
                string xpath = string.Format(
                    CultureInfo.InvariantCulture,
                    "/AVXML/LICENSERS/GET_MOD[@MODULE='{0}']",
                    module);
                // A module with no matching GET_MOD element counts as not valid (false). A module
                // listed twice makes Add throw on the duplicate key.
                bool valid = XmlUtility.QueryXPath(response, xpath, false);

                Modules.Add(module, valid);
            }
            
            if (request.GetProperties)
            {
                // Module and property names are put into the XPath as they are, so a name with a
                // single quote breaks the expression.
                string xpathFormat = "/AVXML/LICENSERS/PROPERY_VALUE[@NAME='{0}']";
                string xpath = string.Format(
                    CultureInfo.InvariantCulture,
                    xpathFormat,
                    "get_contact_version()");
                // The current value is passed as the default, so a property missing from the reply
                // stays null.
                _contactVersion = XmlUtility.QueryXPath(response, xpath, ContactVersion);

                xpath = string.Format(
                    CultureInfo.InvariantCulture,
                    xpathFormat,
                    "get_exp_date()");
                _expDate = XmlUtility.QueryXPath(response, xpath, ExpDate);

                xpath = string.Format(
                    CultureInfo.InvariantCulture,
                    xpathFormat,
                    "get_lic_name()");
                _licenseName = XmlUtility.QueryXPath(response, xpath, LicenseName);

                xpath = string.Format(
                    CultureInfo.InvariantCulture,
                    xpathFormat,
                    "get_reporting_license()");
                _reportingLicenseName = XmlUtility.QueryXPath(response, xpath, ReportingLicenseName);

                xpath = string.Format(
                    CultureInfo.InvariantCulture,
                    xpathFormat,
                    "get_serial_nr()");
                _serialNr = XmlUtility.QueryXPath(response, xpath, SerialNr);

                foreach (string property in request.ExtraProperties)
                {
                    xpath = string.Format(
                        CultureInfo.InvariantCulture,
                        xpathFormat,
                        property);
                    // A sentinel that real data will not contain tells "absent" apart from an
                    // empty value, so only properties the reply holds are added.
                    string noValue = "{FCA9FC4D-B6CF-47e1-B8DD-3167466F3285}";
                    string propertyValue = XmlUtility.QueryXPath(response, xpath, noValue);

                    if (propertyValue != noValue)
                    {
                        ExtraProperties[property] = propertyValue;
                    }
                }
            }
        }
    }
}
