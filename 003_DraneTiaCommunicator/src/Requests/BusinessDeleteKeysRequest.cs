namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using DraneTia.Shared.Utility.Collections;

    /// <summary>
    /// See Integrator API documentation for more information.//3.5.5.1 Request//3.5.5.2 Response
    /// </summary>
    public sealed class BusinessDeleteKeysRequest : RequestBase<BusinessDeleteKeysResponse>
    {
        private BusinessDeleteKeysRequest()
            : base()
        {
            // Deletes run as non-system requests under the caller's login. SuppressDeleteErrors
            // defaults to true, so a record that is already gone does not fail the request.
            SystemRequest = false;
            BusinessObjectProperties = new NameValueCollection();
            Keys = new List<string>();

            // Suppress if someone else deletes the afile.
            SuppressDeleteErrors = true;
        }

        /// <summary>
        /// The only way to get an instance outside reflection, because the constructor is private.
        /// </summary>
        internal static BusinessDeleteKeysRequest Create()
        {
            return new BusinessDeleteKeysRequest();
        }

        /// <summary>
        /// Gets or sets the keys.//Must be set. Ex. KEYA_1, KEYA_2
        /// </summary>
        /// <value>The keys.</value>
        public IList<string> Keys
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the name of the business object, ex. 'sendmail'.//Can not be null or empty.
        /// </summary>
        /// <value>The name of the business object.</value>
        public string BusinessObject { get; set; }

        /// <summary>
        /// Gets or sets the businessobject description key.//Can both be empty
        /// </summary>
        /// <value>The value of the account.</value>
        public ObjectKey BusinessObjectKey { get; set; }

        /// <summary>
        /// Gets the business object properties.// <PropertyName, PropertyValue>
        /// </summary>
        /// <value>The business object properties.</value>
        public NameValueCollection BusinessObjectProperties
        {
            get;
            private set;
        }

        /// <summary>
        /// Suppress all delete errors. For example someone else has removed it first. default = true
        /// </summary>
        /// <value>The name of the business object.</value>
        public bool SuppressDeleteErrors
        {
            get;
            set;
        }

        /// <summary>
        /// Adds the key.//No check
        /// </summary>
        /// <param name="key">The key.</param>
        public void AddKey(string key)
        {
            Keys.Add(key);
        }

        /// <summary>
        /// Populate the request body with necessary information.
        /// </summary>
        /// <param name="writer"></param>
        protected override void GetRequestBody(XmlWriter writer)
        {
            // Body writing lives in a public method so that other code can produce the same XML.
            WriteRequestXml(writer);
        }

        /// <summary>
        /// Writes the request XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteRequestXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Both checks run before anything is written, so a rejected request leaves the writer
            // untouched.
            if (string.IsNullOrEmpty(BusinessObject))
            {
                throw new InvalidOperationException("BusinessObject must be set");
            }

            if (Keys.Count == 0)
            {
                throw new InvalidOperationException("At least one key must be added");
            }

            writer.WriteStartElement("BUSDELETERQ");

            // BusinessObject: name (key_expr, key_tag)
            writer.WriteStartElement("BUSOBJ");
            // Each key attribute is written only when it has text. BusinessObjectKey is read
            // without a null check, so its Key, Expression and Tag must be readable here.
            if (!string.IsNullOrEmpty(BusinessObjectKey.Key))
            {
                writer.WriteAttributeString("KEY", BusinessObjectKey.Key);
            }

            if (!string.IsNullOrEmpty(BusinessObjectKey.Expression))
            {
                writer.WriteAttributeString("KEY_EXPN", BusinessObjectKey.Expression);
            }

            if (!string.IsNullOrEmpty(BusinessObjectKey.Tag))
            {
                writer.WriteAttributeString("KEY_TAG", BusinessObjectKey.Tag);
            }

            writer.WriteString(BusinessObject);
            writer.WriteEndElement();

            // PARAMETERS is left out entirely when there are no properties. Each property name
            // becomes an element name, so it must be a valid XML name.
            if (BusinessObjectProperties.Count > 0)
            {
                writer.WriteStartElement("PARAMETERS");
                foreach (KeyValuePair<string, object> prop in BusinessObjectProperties)
                {
                    writer.WriteElementString(prop.Key, Utility.XmlUtility.GetString(prop.Value));
                }
                    
                writer.WriteEndElement();
            }

            // KEYS always holds at least one KEY, because of the check above. Keys are sent in
            // insertion order and duplicates are not removed.
            writer.WriteStartElement("KEYS");
            foreach (string key in Keys)
            {
                writer.WriteElementString("KEY", key);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("SUPPRESSDELETEERRORS");
            // WriteValue writes the bool in XML form, "true" or "false".
            writer.WriteValue(SuppressDeleteErrors);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
