namespace DraneTia.Communicator.Requests
{
    using System;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Communicator.Utility;

    /// <summary>
    /// Request to set [External User] admin settings in the database
    /// </summary>
    public class SetAdminSettingRequest : RequestBase<SetAdminSettingResponse>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetAdminSettingRequest"/> class.
        /// </summary>
        protected SetAdminSettingRequest()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the name of the field.
        /// The field name can only be in the following format: clients.custom_199
        /// Similarly, it can also be 'client_class', 'ac_rel1.field5'
        /// </summary>
        /// <value>The name of the field.</value>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// Currently, supports; for example when settingstatus to [On Hold] use value 4
        /// </summary>
        /// <value>The value.</value>
        public object Value { get; set; }

        /// <summary>
        /// Gets the request body.
        /// </summary>
        /// <param name="writer"></param>
        /// <returns></returns>
        protected override void GetRequestBody(System.Xml.XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement("SETADMINSETTINGRQ");
            writer.WriteElementString("FIELD", FieldName);
            // Value is turned into text by XmlUtility.GetString, so the wanted type must be one it
            // can render; for an On Hold status the caller passes 4.
            writer.WriteElementString("VALUE", XmlUtility.GetString(Value));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Executes the specified field name.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        public void Execute(string fieldName, object value)
        {
            FieldName = fieldName;
            Value = value;
            // This helper always raises service errors as exceptions, overriding any ErrorBehavior
            // set earlier.
            ErrorBehavior = ErrorBehavior.ExceptionOnError;
            Execute();
        }
    }
}
