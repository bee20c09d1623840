using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using DraneTia.Communicator.Utility;

namespace DraneTia.Communicator.Requests
{
	/// <summary>
	/// Executes a business query and returns the data for the specified object(s).
	/// </summary>
	/// <remarks>
	/// Data is returned in a <see cref="DataSet"/>.
	/// </remarks>
	/// <example>
	/// <code language="C#">
	/// BusinessQueryRequest request = new BusinessQueryRequest();
	/// request.AddDataTransaction(ObjectCode.Currency);
	/// BusinessQueryResponse response = request.Execute();
	/// </code>
	/// <code language="VB">
	/// Dim request As New BusinessQueryRequest()
	/// request.AddDataTransaction(ObjectCode.Currency)
	/// Dim response As BusinessQueryResponse = request.Execute()
	/// </code>
	/// </example>
	public class BusinessQueryRequest : RequestBase<BusinessQueryResponse>
	{
		#region Data Members
		/// <summary>
		/// Holds the fieldlist of the query.
		/// </summary>
		private CommaSeparatedList _fieldList = new CommaSeparatedList();

		/// <summary>
		/// Holds the object code of the transaction.
		/// </summary>
		private string _objectCode;

		/// <summary>
		/// Holds the filter expression to limit the resultset.
		/// </summary>
		private string _filterExpression;

		/// <summary>
		/// Holds the name of the ACL LOOKUPFIELD attribute.
		/// </summary>
		private string _aclLookupField;

		/// <summary>
		/// Holds the name of the ACL LOOKUPTABLE attribute.
		/// </summary>
		private string _aclLookupTable;

		/// <summary>
		/// Holds the ACL filter field names and values.
		/// </summary>
		private Dictionary<string, object> _aclFilterFields;

		/// <summary>
		/// Holds the object key of the transaction.
		/// </summary>
		private ObjectKey _key;

		/// <summary>
		/// Holds the output whether the response should include data or not.
		/// </summary>
		private BusinessQueryResult _resultType;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="BusinessQueryRequest"/> class.
		/// </summary>
		protected BusinessQueryRequest()
			: base()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the fields to be returned in the query.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public CommaSeparatedList FieldList
		{
			get { return _fieldList; }
			set { _fieldList = value; }
		}

		/// <summary>
		/// Gets or sets the name of the object to look up (can also be a master/detail object).
		/// </summary>
		public string ObjectCode
		{
			get { return _objectCode; }
			set { _objectCode = value; }
		}

		/// <summary>
		/// Gets or sets the filter expression to limit the resultset with.
		/// </summary>
		/// <example>
		/// Below are some examples.
		/// <code>
		/// FilterExpression = "{CALENDAR.ID} = '2009'" // Retrieves all calendars from the year 2009.
		///
		/// // Retrieves all customers that are currently selling.
		/// FilterExpression = "{CSTOMER.IS_SELLING} = TRUE"
		///
		/// // Retrieves all stock on warehouse loccation A08.
		/// FilterExpression = "{WH_LOC.CODE} = 'A08'"
		/// </code>
		/// For more information about the filter expressions <a href="DraneTia_Administrators_Guide/BOS_XML_Specification/BOS_Filter_Expressions.htm">click here</a>.
		/// </example>
		public string FilterExpression
		{
			get { return _filterExpression; }
			set { _filterExpression = value; }
		}

		/// <summary>
		/// Gets or sets the name of the LOOKUPFIELD attribute for the ACL filters.
		/// </summary>
		public string AclLookupField
		{
			get { return _aclLookupField; }
			set { _aclLookupField = value; }
		}

		/// <summary>
		/// Gets or sets the name of the LOOKUPTABLE attribute for the ACL filters.
		/// </summary>
		public string AclLookupTable
		{
			get { return _aclLookupTable; }
			set { _aclLookupTable = value; }
		}

		/// <summary>
		/// Gets or sets the field name and field value of the ACL filters.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public Dictionary<string, object> AclFilterFields
		{
			get { return _aclFilterFields; }
			set { _aclFilterFields = value; }
		}

		/// <summary>
		/// Gets or sets the key of the request to select on a specified key value.
		/// </summary>
		public ObjectKey Key
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary>
		/// Gets or sets the output whether the result should include data or not. Where <see cref="BusinessQueryResult.SchemaOnly"/> does not return any data at all, and <see cref="BusinessQueryResult.WithData"/> returns actual data.
		/// </summary>
		public BusinessQueryResult ResultType
		{
			get { return _resultType; }
			set { _resultType = value; }
		}

		/// <summary>
		/// Gets or sets the number of rows are to be returned in response.
		/// </summary>
		public int PageSize { get; set; }

		/// <summary>
		/// Gets or sets the last index of record from previous response for paging through results.
		/// </summary>
		public string LastKey { get; set; }

		/// <summary>
		/// Gets or sets the starting index (1-based) for this page of records.
		/// </summary>
		public int StartIndex { get; set; }

		/// <summary>
		/// Gets or sets an object of fields to sort by in SQL.
		/// </summary>
		public Sorting Sorting { get; set; }

		/// <summary>
		/// Gets or sets View ID of fields to return in query.
		/// </summary>
		public string ViewId { get; set; }

		/// <summary>
		/// Gets or sets whether or not to include the primary key in the response data.
		/// </summary>
		public bool IncludePrimaryKey { get; set; }

		/// <summary>
		/// Gets or sets whether or not to include captions in the response data.
		/// </summary>
		public bool IncludeCaptions { get; set; }
		#endregion

		#region Serialization
		/// <summary>
		/// Serializes the derived request to the XmlWriter
		/// </summary>
		/// <param name="writer">The XmlWriter to serialize to.</param>
		protected override void GetRequestBody(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			writer.WriteStartElement("EBUSMSGSRQ");
			writer.WriteStartElement("EBUSQRYRQ");
			writer.WriteAttributeString("FORMAT", "ELEMENTS");

			// An empty field list wins over ViewId, so a view is only requested when fields are
			// listed as well.
			if (_fieldList.Count == 0)
				writer.WriteAttributeString("RETURN", "ALL");
			else if (!String.IsNullOrEmpty(ViewId))
				writer.WriteAttributeString("RETURN", "VIEW");
			else
				writer.WriteAttributeString("RETURN", "FIELDS");

			// Schema is requested in both modes; only SchemaOnly suppresses the data rows.
			if (_resultType == BusinessQueryResult.SchemaOnly)
				writer.WriteAttributeString("SCHEMA", "SCHEMAONLY");
			else
				writer.WriteAttributeString("SCHEMA", "INCLUDE"); // Always include schema, because BusinessQueryResults checks if schema is included and when it's not it will throw an exception.

			if (IncludePrimaryKey)
				writer.WriteAttributeString("PRIMARY_KEY", "INCLUDE");

			if (IncludeCaptions)
				writer.WriteAttributeString("CAPTIONS", "INCLUDE");

			// A new query ID is generated on every serialization, so sending the same request
			// twice uses different IDs.
			writer.WriteElementString("QRYUID", Guid.NewGuid().ToString());

			writer.WriteStartElement("BUSOBJ");
			// Key has no default in this class, so it must be set before serializing or this line
			// throws NullReferenceException.
			if (!String.IsNullOrEmpty(_key.Key))
				writer.WriteAttributeString("KEY", Key.Key);
			if (!String.IsNullOrEmpty(_key.Expression))
				writer.WriteAttributeString("KEY_EXPN", Key.Expression);
			if (!String.IsNullOrEmpty(_key.Tag))
				writer.WriteAttributeString("KEY_TAG", Key.Tag);
			writer.WriteString(_objectCode);
			writer.WriteEndElement();

			// VIEW_ID is always written and is empty when no ViewId is set.
			writer.WriteElementString("VIEW_ID", ViewId);

			if (!string.IsNullOrEmpty(_filterExpression))
				writer.WriteElementString("FILTER", _filterExpression);

			// Zero or negative leaves paging to the server's default.
			if (PageSize > 0)
				writer.WriteElementString("PAGE_SIZE", XmlConvert.ToString(PageSize));

			// Unlike the other strings, an empty LastKey is still written; only null omits it.
			if (LastKey != null)
				writer.WriteElementString("LAST_KEY", LastKey);

			// START_INDEX is 1-based, so values of 1 or less are omitted as the default first
			// record.
			if (StartIndex > 1)
				writer.WriteElementString("START_INDEX", XmlConvert.ToString(StartIndex));

			if (Sorting != null)
			{
				writer.WriteStartElement("SORTFIELDS");
				// Anything other than Ascending is sent as descending.
				writer.WriteAttributeString("ORDER", Sorting.SortOrder == SortOrder.Ascending ? "A" : "D");
				writer.WriteString(Sorting.Fields);
				writer.WriteEndElement();
			}

			if (_aclFilterFields != null)
			{
				writer.WriteStartElement("ACLFILTER");
				// The lookup attributes are written even when they are null, in which case the
				// writer omits their values.
				writer.WriteAttributeString("LOOKUPFIELD", _aclLookupField);
				writer.WriteAttributeString("LOOKUPTABLE", _aclLookupTable);
				foreach (string fieldName in _aclFilterFields.Keys)
				{
					// Dictionary keys become element names, so each one must be a valid XML name
					// or the writer throws.
					writer.WriteElementString(fieldName, XmlUtility.GetString(_aclFilterFields[fieldName]));
				}
				writer.WriteEndElement();
			}

			if (_fieldList.Count != 0)
				writer.WriteElementString("FIELDS", _fieldList);

			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		#endregion
	}
}
