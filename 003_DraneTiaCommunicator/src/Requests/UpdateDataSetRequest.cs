/*
 * Builds the UPDDATASETRQ request body, which sends a DataSet together with its schema to a named
 * business object. Callers set Data and BusinessObject, either directly or through the
 * two-argument Execute, and may also set optional flags, an Action and named parameters.
 * GetRequestBody writes these out as XML in that order: the business object element, the
 * parameters, then the data.
 */
namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using DraneTia.Communicator.Utility;
    using DraneTia.Shared.Utility.Collections;

    public class UpdateDataSetRequest : RequestBase<UpdateDataSetResponse>
    {
        private DataSet _data;
        private string _businessObject;

        protected UpdateDataSetRequest()
        {
            // The collection is created here so the body writer can read its Count without a null
            // check; the setter is private, so callers add entries to it rather than replace it.
            BusinessObjectProperties = new NameValueCollection();
        }

        public DataSet Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Both values are stored on the request before it runs, so they stay set for any later
        /// Execute call.
        /// </summary>
        public UpdateDataSetResponse Execute(DataSet data, string businessObject)
        {
            Data = data;
            BusinessObject = businessObject;
            return Execute();
        }

        public string BusinessObject
        {
            get { return _businessObject; }
            set { _businessObject = value; }
        }

        public bool AcceptGivenData { get; set; }

        public bool UseFieldOrder { get; set; }

        public bool ReturnOnlyComFieldsInResponse { get; set; }

        public NameValueCollection BusinessObjectProperties { get; private set; }

        public UpdateDataSetRequestActionType Action { get; set; }

        protected override void GetRequestBody(System.Xml.XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement("UPDDATASETRQ");
            writer.WriteStartElement("BUSINESSOBJECT");

            // Each flag is written as an attribute only when it is true; a false flag is left out
            // rather than written as FALSE.
            if (AcceptGivenData)
            {
                writer.WriteAttributeString("ACCEPT_GIVEN_DATA", "TRUE");
            }
            if (UseFieldOrder)
            {
                writer.WriteAttributeString("USE_FIELD_ORDER", "TRUE");
            }
            if (ReturnOnlyComFieldsInResponse)
            {
                writer.WriteAttributeString("RETURN_COM_FIELDS_ONLY", "TRUE");
            }

            // The action is sent as its underlying integer converted to text, not as the enum
            // member's name.
            writer.WriteAttributeString("ACTION", ((int)Action).GetString());
            writer.WriteString(_businessObject);
            writer.WriteEndElement();

            // PARAMETERS is written only when at least one property exists. Each entry becomes an
            // element named after its key, so every key must be a valid XML element name.
            if (this.BusinessObjectProperties.Count > 0)
            {
                writer.WriteStartElement("PARAMETERS");

                foreach (KeyValuePair<string, object> parameter in this.BusinessObjectProperties)
                {
                    writer.WriteElementString(parameter.Key, parameter.Value.GetString());
                }

                writer.WriteEndElement();
            }

            // Data must be set before the body is written; a null DataSet throws
            // ArgumentNullException here, after the earlier elements are already written.
            BuildRequestBody(_data, writer);

            writer.WriteEndElement();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        protected void BuildRequestBody(DataSet dataSet, System.Xml.XmlWriter writer)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }

            // The inline schema is written ahead of the rows, inside the still-open UPDDATASETRQ
            // element that the caller closes afterwards.
            dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
        }
    }
}
