/*
 * Response to a data-set update: its UPDDATASETRS element becomes the data-set XML, and its
 * methods relate the response's errors to individual rows. An error matches a row when its alias
 * equals the row's table name, ignoring case, and its key text equals the row's PRIMARYKEY value.
 * A row can first be located by the text in its RowId column. GetUnrelatedErrors returns the
 * errors whose alias names no table in the returned data.
 */
namespace DraneTia.Communicator.Requests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using DraneTia.Communicator.Utility;
    using System.Xml;

    public class UpdateDataSetResponse : DataSetResponse
    {
        /// <summary>
        /// Identifies the expected name of the DataTable field that stores the row ID.
        /// </summary>
        public const string RowIdField = "RowId";

        /// <summary>
        /// Identifies the expected name of the DataTable field that stores the primary
        /// key value of the Dranetia table.
        /// </summary>
        public const string PrimaryKeyValueField = "PRIMARYKEY";

        protected UpdateDataSetResponse()
        {
        }

        public ErrorInformationCollection GetErrors(DataRow resultRow)
        {
            if (resultRow == null)
            {
                throw new ArgumentNullException("resultRow");
            }

            // The key column is required because an error carries only a table alias and a key
            // value, so without that column no row could be matched.
            if (!resultRow.Table.Columns.Contains(PrimaryKeyValueField))
            {
                throw new InvalidOperationException("The DataRow must contain a primary key value field.");
            }

            ErrorInformationCollection rowErrors = new ErrorInformationCollection();

            string tableName = resultRow.Table.TableName;
            // The cast requires the column to hold a string; a DBNull or any other type throws
            // InvalidCastException.
            string primaryKeyValue = (string)resultRow[PrimaryKeyValueField];

            foreach (ErrorInformation error in this.Errors)
            {
                // The table match ignores case but the key comparison is exact, so row key "0042"
                // does not match error key "42".
                if (error.TableAlias.Equals(tableName, StringComparison.OrdinalIgnoreCase) &&
                    error.PrimaryKeyValue == primaryKeyValue)
                {
                    rowErrors.Add(error);
                }
            }

            return rowErrors;
        }

        public ErrorInformationCollection GetErrors(string tableName, string rowId)
        {
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }

            if (rowId == null)
            {
                throw new ArgumentNullException("rowId");
            }

            // An empty collection, not null, comes back when no data is loaded or no row has that
            // RowId; a missing table or a missing RowId column throws instead.
            DataRow row = FindByRowId(tableName, rowId);

            if (row == null)
            {
                return new ErrorInformationCollection();
            }

            return GetErrors(row);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public ErrorInformationCollection GetUnrelatedErrors()
        {
            // Unlike the row lookups, an empty result data set gives null here rather than an
            // empty collection.
            if (DataSetEmpty)
            {
                return null;
            }

            List<string> tableIDs = new List<string>();

            foreach (DataTable table in this.Data.Tables)
            {
                // Names are upper-cased on both sides, which makes the Contains check below
                // case-insensitive: table "Orders" matches alias "orders".
                tableIDs.Add(table.TableName.ToUpperInvariant());
            }

            ErrorInformationCollection unrelatedErrors = new ErrorInformationCollection();

            foreach (ErrorInformation error in this.Errors)
            {
                if (!tableIDs.Contains(error.TableAlias.ToUpperInvariant()))
                {
                    unrelatedErrors.Add(error);
                }
            }

            return unrelatedErrors;
        }
        protected override void LoadBody(XmlNode response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            DataSetXml = response.SelectSingleNode("/AVXML/UPDDATASETRS");
        }

        private DataRow FindByRowId(string tableName, string rowId)
        {
            if (Data == null)
            {
                return null;
            }

            if (!Data.Tables.Contains(tableName))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture,
                        "The result data does not contain a table with the name '{0}'", tableName)
                        );
            }

            if (!this.Data.Tables[tableName].Columns.Contains(RowIdField))
            {
                throw new InvalidOperationException("The DataRow must contain a row id field.");
            }

            // Linear scan: the first row whose RowId text equals rowId exactly is returned, so
            // later duplicates are never reached, and a DBNull RowId makes the cast throw.
            foreach (DataRow row in this.Data.Tables[tableName].Rows)
            {
                if ((string)row[RowIdField] == rowId)
                {
                    return row;
                }
            }

            return null;
        }
    }
}
