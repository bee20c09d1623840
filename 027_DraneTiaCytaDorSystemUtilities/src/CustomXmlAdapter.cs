/*
 * Holds one COM-visible DataSet that collects tables read from XML strings and writes them back as
 * XML with an inline schema. Blank date texts in incoming XML are rewritten to the local-time form
 * of DateTime.MinValue so the DataSet can parse them, and outgoing XML turns that value back into
 * the blank text. Every load reads into the same DataSet, so LoadXml and AddTable calls accumulate
 * tables and rows. Tables, columns, rows and constraints are returned as ArrayLists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace DraneTia.CytaDor.SystemUtilities
{
	[ComVisible(true)]
	public class CustomXmlAdapter
	{
		/// <summary>
		/// Looked up once from DataTable's non-public fields under either of two names; when
		/// neither exists it is null and DataTableToXml writes the table unchanged.
		/// </summary>
		private static readonly FieldInfo NestedInDatasetField = ResolveNestedInDatasetField();

		private DataSet _dataSet;

		public CustomXmlAdapter()
		{
			_dataSet = new DataSet ("VFPDataSet");
			// With enforcement off, ReadXml accepts rows that break unique or foreign-key
			// constraints instead of throwing.
			_dataSet.EnforceConstraints = false;
		}

		public ArrayList Tables
		{
			get
			{
				var arrayList = new ArrayList(_dataSet.Tables);

				return arrayList;
			}
		}

		/// <summary>
		/// One entry per constraint across all tables: unique constraints get 4355 and their
		/// columns, foreign keys get 4354, their columns and the table name, and any other kind is
		/// added with default values.
		/// </summary>
		public ArrayList XmlConstraints
		{
			get
			{
				var constraints =
					_dataSet
						.Tables.Cast<DataTable>()
						.SelectMany(t => t.Constraints.Cast<Constraint>());

				var xmlContraints = new ArrayList();

				foreach (var c in constraints)
				{
					var xmlConstraint = new XmlConstraint();

					if (c is UniqueConstraint)
					{
						xmlConstraint.ItemType = 4355;
						xmlConstraint.Columns = new ArrayList(((UniqueConstraint) c).Columns);
					}
					else if (c is ForeignKeyConstraint)
					{
						xmlConstraint.ItemType = 4354;
						xmlConstraint.Columns = new ArrayList(((ForeignKeyConstraint)c).Columns);
						xmlConstraint.TableName = c.Table.TableName;
					}

					xmlContraints.Add(xmlConstraint);
				}

				return xmlContraints;
			}
		}

		public bool LoadXml(string xml)
		{
			if (xml == null) throw new ArgumentNullException("xml");
			
			// Removed only on this exact text, so a different attribute order or spacing leaves
			// xml:space in place.
			xml = xml.Replace("<VFPDataSet xml:space=\"preserve\">", "<VFPDataSet>");
			xml = FixEmptyDateTimeValues(xml);

			var doc = new XmlDocument();
			doc.LoadXml(xml);

			using (var nodeReader = new XmlNodeReader(doc))
			{
				_dataSet.ReadXml(nodeReader);
			}

			// Required for UBL files with Child tables to preserve the prefix.
			foreach (DataTable table in _dataSet.Tables)
			{
				foreach (DataRelation relation in table.ParentRelations)
				{
					// With nesting cleared, WriteXml emits child rows as separate elements, not
					// inside their parent rows.
					relation.Nested = false;
				}
			}

			// Always true; parse failures surface as exceptions from XmlDocument.LoadXml or
			// ReadXml.
			return true;
		}

		public DataTable AddTable(string xml)
		{
			return AddTableWithName(xml, null);
		}

		public DataTable AddTableWithName(string xml, string tableName)
		{
			if (xml == null) throw new ArgumentNullException("xml");

			LoadTableIntoDataSet(xml);

			// Assumes the new table is last. If the XML only adds rows to an existing table name,
			// the last existing table is returned and may be renamed.
			DataTable dataTable = _dataSet.Tables[_dataSet.Tables.Count - 1];

			// A null or blank name keeps the name read from the XML.
			if(!String.IsNullOrWhiteSpace(tableName))
			{
				dataTable.TableName = tableName;
			}

			return dataTable;
		}

		public void ToXml(string fileName)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");

			using (var stringWriter = new StringWriter())
			{
				_dataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);

				// Writes with an inline schema after MinValue dates are turned back into blanks.
				File.WriteAllText(fileName, ReverseEmptyDateTimeValuesFix(stringWriter));
			}
		}

		public string DataTableToXml(DataTable table)
		{
			if (table == null) throw new ArgumentNullException("table");

			using (var writer = new StringWriter())
			{
				FieldInfo nestedField = NestedInDatasetField;
				bool originalNestedValue = false;
				bool hasNestedField = nestedField != null;

				if (hasNestedField)
				{
					// The flag is saved, set true for the write, and restored in finally even if
					// WriteXml throws.
					originalNestedValue = (bool)nestedField.GetValue(table);
				}

				try
				{
					if (hasNestedField)
					{
						nestedField.SetValue(table, true);
					}

					table.WriteXml(writer, XmlWriteMode.WriteSchema);
				}
				finally
				{
					if (hasNestedField)
					{
						nestedField.SetValue(table, originalNestedValue);
					}
				}

				return ReverseEmptyDateTimeValuesFix(writer);
			}
		}

		internal static FieldInfo ResolveNestedInDatasetField()
		{
			return typeof(DataTable).GetField("_fNestedInDataset", BindingFlags.Instance | BindingFlags.NonPublic) ??
				   typeof(DataTable).GetField("fNestedInDataset", BindingFlags.Instance | BindingFlags.NonPublic);
		}

		private static string ReverseEmptyDateTimeValuesFix(StringWriter writer)
		{
			// The text depends on the machine's time zone through Local mode; for example, at
			// UTC+02:00 it is "0001-01-01T00:00:00+02:00<". Loading and writing must therefore run
			// under the same zone. The trailing "<" limits replacement to element contents equal
			// to this value.
			var dateTime = XmlConvert.ToString(DateTime.MinValue, XmlDateTimeSerializationMode.Local) + "<";

			var result = new StringBuilder(writer.ToString());
			// Both blank input forms map to MinValue, but output always uses the date-only form,
			// so a value read as the blank with a time part is written back without one.
			result.Replace(">" + dateTime, ">    -  -  <");

			return result.ToString();
		}

		public ArrayList GetDataTableColums(DataTable dataTable)
		{
			if (dataTable == null) throw new ArgumentNullException("dataTable");

			return new ArrayList(dataTable.Columns);
		}

		public ArrayList GetDataTableRows(DataTable dataTable)
		{
			if (dataTable == null) throw new ArgumentNullException("dataTable");

			return new ArrayList(dataTable.Rows);
		}

		public void RemoveColumn(DataTable dataTable, string columnName)
		{
			if (dataTable == null) throw new ArgumentNullException("dataTable");

			// Removing a name that is not in the table throws ArgumentException.
			dataTable.Columns.Remove(columnName);
		}

		/// <summary>
		/// Same preprocessing as LoadXml but without removing xml:space and without clearing nested
		/// relations.
		/// </summary>
		private void LoadTableIntoDataSet(string xml)
		{
			xml = FixEmptyDateTimeValues(xml);

			var doc = new XmlDocument();
			doc.LoadXml(xml);

			using (var nodeReader = new XmlNodeReader(doc))
			{
				_dataSet.ReadXml(nodeReader);
			}
		}

		private static string FixEmptyDateTimeValues(string xml)
		{
			var dateTime = XmlConvert.ToString(DateTime.MinValue, XmlDateTimeSerializationMode.Local) + "<";

			var newXml = new StringBuilder(xml);
			// The date-only blank and the date-and-time blank both become MinValue, so the DataSet
			// can parse them.
			newXml.Replace(">    -  -  <", ">" + dateTime);
			newXml.Replace(">    -  -  T  :  :  <", ">" + dateTime);

			return newXml.ToString();
		}

		private class XmlConstraint
		{
			public int ItemType { get; set; }
			public ArrayList Columns { get; set; }
			public string TableName { get; set; }
		}
	}
}
