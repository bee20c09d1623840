namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Retrieves license information from Bos.
    /// </summary>
    public class LicenseRequest : RequestBase<LicenseResponse>
    {
        private LicenseRequest()
            : base()
        {
            // Runs as a system request. Both lists start empty, so a default request asks for
            // nothing.
            SystemRequest = true;
            Modules = new List<string>();
            ExtraProperties = new List<string>();
        }

        /// <summary>
        /// Gets the modules.
        /// </summary>
        /// <value>The modules.</value>
        public IList<string> Modules { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether to get properties.
        /// </summary>
        /// <value><c>true</c> if [get properties]; otherwise, <c>false</c>.</value>
        public bool GetProperties { get; set; }

        /// <summary>
        /// Gets the request body.
        /// </summary>
        /// <param name="writer"></param>
        /// <returns></returns>
        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement("LICENSERQ");

            // Each module is asked for in its own GET_MOD element; LicenseResponse later looks
            // each one up by this same name.
            foreach (string module in Modules)
            {
                writer.WriteElementString("GET_MOD", module);
            }

            if (GetProperties)
            { // from Bos.bos_fun.h FUNCT_TABLE
                // These five function names must match the names LicenseResponse looks up; the
                // element name GET_PROPERY is written exactly as the service reads it.
                writer.WriteElementString("GET_PROPERY", "get_contact_version()");
                writer.WriteElementString("GET_PROPERY", "get_exp_date()");
                writer.WriteElementString("GET_PROPERY", "get_lic_name()");
                writer.WriteElementString("GET_PROPERY", "get_reporting_license()");
                writer.WriteElementString("GET_PROPERY", "get_serial_nr()");

                // Extra properties are sent only when GetProperties is true; otherwise the list is
                // ignored.
                foreach (string property in ExtraProperties)
                {
                    writer.WriteElementString("GET_PROPERY", property);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the extra properties to fetch.
        /// </summary>
        /// <value>The extra properties.</value>
        public IList<string> ExtraProperties { get; private set; }
    }
}
