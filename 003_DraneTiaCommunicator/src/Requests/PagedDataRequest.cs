namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Xml;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Shared.Utility;

    /// <summary>
    /// Check DraneTia Webservice API documententation for more information.
    /// </summary>
    public class PagedDataRequest : RequestBase<PagedDataResponse>
    {
        /// <summary>
        /// Private, so instances come only through reflection with non-public binding (see
        /// RequestFactory). The query id gets a fresh guid per instance and both lists start empty,
        /// so the body never enumerates null.
        /// </summary>
        private PagedDataRequest()
            : base()
        {
            QueryId = Guid.NewGuid().ToString();
            Fields = new List<FieldName>();
            Tables = new List<string>();
        }

        /// <summary>
        /// Gets or sets the query id. If null, a guid will be used.
        /// </summary>
        /// <value>The query id.</value>
        public string QueryId { get; set; }

        /// <summary>
        /// Gets the tables.
        /// </summary>
        /// <value>The tables.</value>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public List<string> Tables
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the fields.
        /// </summary>
        /// <value>The fields.</value>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public List<FieldName> Fields
        {
            get;
            private set;
        }

        /// <summary>
        /// The PageSize that we want.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Gets or sets the last key.
        /// To retrieve next page sent this to previous pages Next.
        /// </summary>
        /// <value>The last key.</value>
        public string LastKey { get; set; }

        /// <summary>
        /// Gets or sets the start index.
        /// To retrieve all data starting from index
        /// - Start index will be used only when it is greater than 1.
        /// - Last key will be ignored
        /// </summary>
        /// <value>The last key.</value>
        public int StartIndex { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// Use like = 'abc'.
        /// </summary>
        /// <value>The filter.</value>
        /// <example>client_class = 'gold'</example>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the join.
        /// Use like w_name_addr_type w_name = w_name_addr_type.name_addr_code LEFT OUTER JOIN ca_comm w_name_addr_type ON w_name_addr_type.name_addr_code = w_name.name_addr_code AND w_name_addr_type.phone_code = w_first_comm.phone_code.
        /// </summary>
        /// <value>The join.</value>
        public string Join { get; set; }

        /// <summary>
        /// Gets or sets value to get distinct value.
        /// </summary>
        /// <value>The Distinct value.</value>
        public bool Distinct { get; set; }

        /// <summary>
        /// Gets or sets the group by.
        /// </summary>
        /// <value>The filter.</value>
        /// <example>client_class</example>
        public string GroupBy { get; set; }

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

            writer.WriteStartElement("PAGEDDATARQ");
            writer.WriteElementString("QRYUID", QueryId);

            // Each table becomes its own TABLE element, in list order; an empty list writes no
            // TABLE element at all.
            foreach (string tableName in Tables)
            {
                writer.WriteElementString("TABLE", tableName);
            }

            // XmlConvert gives culture-independent digits; PageSize is written even when left at
            // its default of zero.
            writer.WriteElementString("PAGE_SIZE", XmlConvert.ToString(PageSize));

            foreach (FieldName field in Fields)
            {
                writer.WriteStartElement("FIELD");
                // WriteAttributeString is called even when Alias is null; the field's full name is
                // the element text.
                writer.WriteAttributeString("ALIAS", field.Alias);
                writer.WriteString(field.FullName);
                writer.WriteEndElement();
            }

            // Null means first page: LAST_KEY is left out instead of being sent empty. Pass the
            // LastKey of the previous PagedDataResponse to get the next page.
            if (LastKey != null)
            {
                writer.WriteElementString("LAST_KEY", LastKey);
            }

            // Always sent as "true", so the service is asked to keep spaces in values.
            writer.WriteElementString("KEEP_SPACES", "true");

            // Only values of 2 or more are sent; 0 and 1 both leave START_INDEX out, so 1 behaves
            // like "from the start".
            if (StartIndex > 1)
            {
                writer.WriteElementString(
                    "START_INDEX",
                    StartIndex.ToString(CultureInfo.InvariantCulture));
            }

            if (Filter != null)
            {
                writer.WriteElementString("FILTER", Filter);
            }

            if (Join != null)
            {
                writer.WriteElementString("JOIN", Join);
            }

            // DISTINCT is written only when true, so its text is always "true".
            if (Distinct)
            {
                writer.WriteElementString("DISTINCT", XmlConvert.ToString(Distinct));
            }

            if (GroupBy != null)
            {
                writer.WriteElementString("GROUPBY", GroupBy);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Executes the specified tables.
        /// </summary>
        /// <param name="tables">The tables.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="lastKey">The last key.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public PagedDataResponse Execute(List<string> tables, int pageSize, List<FieldName> fields, string lastKey)
        {
            return Execute(tables, pageSize, fields, lastKey, null);
        }

        /// <summary>
        /// Executes the specified tables.
        /// </summary>
        /// <param name="tables">The tables.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="lastKey">The last key.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public PagedDataResponse Execute(List<string> tables, int pageSize, List<FieldName> fields, string lastKey, string filter)
        {
            // Clear before AddRange so a reused request does not keep tables or fields from an
            // earlier call; a null list throws from AddRange.
            Tables.Clear();
            Tables.AddRange(tables);
            PageSize = pageSize;

            Fields.Clear();
            Fields.AddRange(fields);

            // LastKey and Filter are assigned even when null, which also clears values from an
            // earlier call.
            LastKey = lastKey;
            Filter = filter;

            return Execute();
        }
    }
}
