namespace DraneTia.Communicator.Requests
{
    using System;
    using DraneTia.Communicator.Communicators;
    using System.Xml;

    public class SqlQueryRequest : RequestBase<SqlQueryResponse>
    {
        private string _sqlStatement;
        private string _queryId;

        private SqlQueryRequest()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the SQL statement.
        /// </summary>
        /// <value>The SQL statement.</value>
        public string SqlStatement
        {
            get
            {
                return _sqlStatement;
            }

            set
            {
                _sqlStatement = value;
            }
        }

        /// <summary>
        /// Gets or sets the query id. If null, a guid will be used.
        /// </summary>
        /// <value>The query id.</value>
        public string QueryId
        {
            get
            {
                // The guid is created once on first read and kept, so every later read and body
                // write uses the same id.
                if (_queryId == null)
                {
                    _queryId = Guid.NewGuid().ToString();
                }

                return _queryId;
            }

            set
            {
                _queryId = value;
            }
        }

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

            writer.WriteStartElement("SQLQUERYRQ");
            writer.WriteElementString("QRYUID", QueryId);
            writer.WriteElementString("QUERY", SqlStatement);
            // Always asks the service to keep spaces, the same as paged requests.
            writer.WriteElementString("KEEP_SPACES", "true");
            writer.WriteEndElement();
        }
    }
}
