/*
 * Request whose body is an EBUSMSGSRQ element wrapping one EBUSTRNRQ transaction, which carries a
 * fresh GUID and the business object code. ChangeNr starts at -1 and MultipleErrors starts at
 * true. Data accepts only a DataSet, a DataTable or null.
 */
namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Data;

    using System.Xml;

    internal class UpdateRequest : RequestBase<UpdateResponse>
    {
        private object _data;
        protected UpdateRequest()
        {
            ChangeNr = -1;
            MultipleErrors = true;
        }

        public string ObjectCode
        {
            get;
            set;
        }

        public string PrimaryKeyValue
        {
            get;
            set;
        }

        public int ChangeNr
        {
            get;
            set;
        }

        public bool MultipleErrors
        {
            get;
            set;
        }

        public object Data
        {
            get { return _data; }
            set
            {
                // Rejecting other types at assignment means code reading Data has only a DataSet,
                // a DataTable or null to handle.
                if (value != null && !(value is DataTable) && !(value is DataSet))
                {
                    throw new NotSupportedException("Data must be a DataSet or a DataTable.");
                }

                _data = value;
            }
        }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement("EBUSMSGSRQ");

            writer.WriteStartElement("EBUSTRNRQ");
            // ALLERRORS is YES when MultipleErrors is true, which the constructor sets as the
            // default.
            writer.WriteAttributeString("ALLERRORS", this.MultipleErrors ? "YES" : "NO");

            // A new GUID is generated on each body write, so every call produces a different
            // transaction id.
            writer.WriteElementString("TRNUID", Guid.NewGuid().ToString());
            writer.WriteElementString("BUSOBJ", ObjectCode);

            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
