// Stand-in for the DraneTia back office (BOS), a host program these machines lack, on its
// file-drop transport: it watches the script folder, reads each "<guid>.xml" AVXML request
// (code page 1252), and writes "Response/<guid>.xrs" and then the "<guid>.xrs.Done" marker, holding
// for each request element the response element that the communicator's response classes read.
// It answers from a DataSet held in memory (or loaded from, and saved back to, a file the caller
// gives): one table per business object (with a primary key), the table ADMIN (administrations)
// and ADMINSETTING (settings per administration). Licence requests are always answered as not
// licensed. Errors come back as AVXML ERROR elements: 9000 for a request it cannot carry out,
// 10000 and up for a refused record.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.BosFileDrop
{
    public sealed partial class BosServer : IDisposable
    {
        public const int ProgramError = 9000;
        public const int UnknownObjectError = 10001;
        public const int RecordNotFoundError = 10002;
        public const int RecordExistsError = 10003;

        private static readonly Encoding FileEncoding = Encoding.GetEncoding(1252);
        private readonly Dictionary<string, Func<XElement, Session, XElement>> _handlers;
        private readonly string _dataFile;
        private readonly DateTime _started = DateTime.Now;
        private Thread _thread;
        private volatile bool _stop;
        private int _messageCount;
        private int _errorCount;

        public BosServer(string scriptPath, string dataFile)
            : this(scriptPath, LoadData(dataFile))
        {
            _dataFile = dataFile;
        }

        public BosServer(string scriptPath, DataSet data)
        {
            ScriptPath = Path.GetFullPath(scriptPath);
            Data = data ?? new DataSet("BOS");
            Directory.CreateDirectory(Path.Combine(ScriptPath, "Response"));
            _handlers = new Dictionary<string, Func<XElement, Session, XElement>>
            {
                ["EBUSMSGSRQ"] = BusinessMessages,
                ["BUSDELETERQ"] = DeleteKeys,
                ["UPDDATASETRQ"] = UpdateDataSet,
                ["SQLQUERYRQ"] = SqlQuery,
                ["PAGEDDATARQ"] = PagedData,
                ["GETADMINLISTRQ"] = AdminList,
                ["GETADMINSETTINGRQ"] = GetAdminSetting,
                ["SETADMINSETTINGRQ"] = SetAdminSetting,
                ["EBUSSTATRQ"] = Status,
                ["LICENSERQ"] = License,
            };
            AddServiceHandlers(_handlers);
        }

        public string ScriptPath { get; }

        // Answers to the communication service's (014) own requests, in BosServer.Service.cs.
        partial void AddServiceHandlers(Dictionary<string, Func<XElement, Session, XElement>> handlers);

        /// <summary>The data it answers from; lock it while changing it from outside.</summary>
        public DataSet Data { get; }

        /// <summary>The text of the last request answered.</summary>
        public string LastRequest { get; private set; }
        public string LastResponse { get; private set; }

        public void Start()
        {
            _thread = new Thread(() =>
            {
                while (!_stop)
                {
                    ProcessPending();
                    Thread.Sleep(50);
                }
            }) { IsBackground = true, Name = "BOS stand-in" };
            _thread.Start();
        }

        public void Dispose()
        {
            _stop = true;
            _thread?.Join(2000);
        }

        /// <summary>Answers every request file now in the script folder, and removes the markers
        /// of responses the communicator has taken.</summary>
        public void ProcessPending()
        {
            foreach (string marker in Directory.GetFiles(Path.Combine(ScriptPath, "Response"), "*.xrs.Done"))
            {
                if (!File.Exists(marker.Substring(0, marker.Length - ".Done".Length)))
                {
                    File.Delete(marker);
                }
            }
            foreach (string file in Directory.GetFiles(ScriptPath, "*.xml"))
            {
                string request;
                try
                {
                    request = File.ReadAllText(file, FileEncoding);
                    File.Delete(file);
                }
                catch (IOException)
                {
                    continue; // still being written or taken back; next round
                }
                string name = Path.GetFileNameWithoutExtension(file);
                string response = Path.Combine(ScriptPath, "Response", name + ".xrs");
                File.WriteAllBytes(response + ".tmp", FileEncoding.GetBytes(Answer(request)));
                File.Move(response + ".tmp", response);
                File.WriteAllText(response + ".Done", string.Empty);
            }
        }

        /// <summary>Builds the AVXML response to an AVXML request.</summary>
        public string Answer(string requestXml)
        {
            LastRequest = requestXml;
            var session = new Session();
            var body = new List<XElement>();
            Interlocked.Increment(ref _messageCount);
            try
            {
                XElement root = XElement.Parse(requestXml);
                XElement signOn = root.Element("SIGNONMSGSRQ")?.Element("SONRQ");
                session.ApplicationId = (string)signOn?.Element("APPID");
                session.Administration = (string)signOn?.Element("ADMIN") ?? (string)signOn?.Element("COMPANY");
                foreach (XElement request in root.Elements().Where(e => e.Name != "SIGNONMSGSRQ"))
                {
                    if (!_handlers.TryGetValue(request.Name.LocalName, out var handler))
                    {
                        session.Error(ProgramError, "Unknown request " + request.Name.LocalName);
                        continue;
                    }
                    try
                    {
                        lock (Data)
                        {
                            body.Add(handler(request, session));
                        }
                    }
                    catch (Exception ex) when (!(ex is OutOfMemoryException))
                    {
                        session.Error(ProgramError, ex.Message);
                    }
                }
                if (session.Changed && _dataFile != null)
                {
                    lock (Data)
                    {
                        Data.WriteXml(_dataFile, XmlWriteMode.WriteSchema);
                    }
                }
            }
            catch (XmlException ex)
            {
                session.Error(ProgramError, ex.Message);
            }
            if (session.Errors.Count > 0)
            {
                Interlocked.Increment(ref _errorCount);
            }

            var response = new XElement("AVXML",
                new XElement("SIGNONMSGRS",
                    new XElement("DTSERVER", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local)),
                    new XElement("APPID", session.ApplicationId ?? string.Empty),
                    new XElement("APPVER", "stand-in")));
            if (session.Errors.Count > 0)
            {
                response.Add(new XElement("ERRORS", session.Errors));
            }
            response.Add(body.Where(b => b != null));
            using (var ms = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = FileEncoding }))
                {
                    new XDocument(response).Save(writer);
                }
                return LastResponse = FileEncoding.GetString(ms.ToArray());
            }
        }

        private static DataSet LoadData(string dataFile)
        {
            var data = new DataSet("BOS");
            if (dataFile != null && File.Exists(dataFile))
            {
                data.ReadXml(dataFile, XmlReadMode.ReadSchema);
                data.AcceptChanges();
            }
            return data;
        }

        // EBUSQRYRQ (query) and EBUSTRNRQ with ROWDELRQ (delete) in one EBUSMSGSRQ.
        private XElement BusinessMessages(XElement request, Session session)
        {
            var result = new XElement("EBUSMSGSRS");
            foreach (XElement query in request.Elements("EBUSQRYRQ"))
            {
                DataTable table = Table((string)query.Element("BUSOBJ"), session);
                if (table == null)
                {
                    continue;
                }
                string sort = (string)query.Element("SORTFIELDS");
                if (sort != null)
                {
                    string order = (string)query.Element("SORTFIELDS").Attribute("ORDER") == "D" ? " DESC" : " ASC";
                    sort = string.Join(", ", sort.Split(',').Select(f => f.Trim() + order));
                }
                IEnumerable<DataRow> rows = (string)query.Attribute("SCHEMA") == "SCHEMAONLY"
                    ? Enumerable.Empty<DataRow>()
                    : Page(table, table.Select((string)query.Element("FILTER"), sort ?? KeySort(table)), query);
                string fields = (string)query.Element("FIELDS");
                result.Add(DataSetElement("EBUSQRYRS", Copy(table, rows, fields?.Split(',').Select(f => f.Trim()).ToArray())));
            }
            foreach (XElement transaction in request.Elements("EBUSTRNRQ"))
            {
                DataTable table = Table((string)transaction.Element("BUSOBJ"), session);
                string key = (string)transaction.Element("ROWDELRQ");
                if (table == null || key == null)
                {
                    continue;
                }
                DataRow row = Find(table, key);
                var outcome = new DataTable("ROWDELRS");
                outcome.Columns.Add("TRNUID");
                outcome.Columns.Add("PRIMARYKEY");
                outcome.Columns.Add("DELETED", typeof(bool));
                outcome.Rows.Add((string)transaction.Element("TRNUID"), key, row != null);
                if (row == null)
                {
                    session.Error(RecordNotFoundError, "Record not found", table.TableName, key);
                }
                else
                {
                    row.Delete();
                    table.AcceptChanges();
                    session.Changed = true;
                }
                result.Add(DataSetElement("EBUSTRNRS", outcome));
            }
            return result;
        }

        private XElement DeleteKeys(XElement request, Session session)
        {
            DataTable table = Table((string)request.Element("BUSOBJ"), session);
            bool suppress = (bool?)request.Element("SUPPRESSDELETEERRORS") ?? true;
            foreach (string key in request.Element("KEYS")?.Elements("KEY").Select(k => (string)k) ?? Enumerable.Empty<string>())
            {
                DataRow row = table == null ? null : Find(table, key);
                if (row != null)
                {
                    row.Delete();
                    session.Changed = true;
                }
                else if (table != null && !suppress)
                {
                    session.Error(RecordNotFoundError, "Record not found", table.TableName, key);
                }
            }
            table?.AcceptChanges();
            return new XElement("BUSDELETERS");
        }

        // ACTION 0 = update or insert, 1 = update only, 2 = insert only.
        private XElement UpdateDataSet(XElement request, Session session)
        {
            int action = (int?)request.Element("BUSINESSOBJECT")?.Attribute("ACTION") ?? 0;
            XElement dataElement = request.Elements().First(e => e.Name != "BUSINESSOBJECT" && e.Name != "PARAMETERS");
            var given = new DataSet();
            using (var reader = dataElement.CreateReader())
            {
                given.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            var result = new DataSet("UPDDATASETRS");
            foreach (DataTable source in given.Tables)
            {
                DataTable table = Table(source.TableName, session);
                if (table == null)
                {
                    continue;
                }
                DataColumn keyColumn = table.PrimaryKey[0];
                DataTable outcome = table.Clone();
                outcome.PrimaryKey = null;
                foreach (DataColumn column in outcome.Columns)
                {
                    column.AllowDBNull = true;
                }
                outcome.Columns.Add(UpdateRowId);
                outcome.Columns.Add(UpdatePrimaryKey);
                int index = 0;
                foreach (DataRow given1 in source.Rows)
                {
                    index++;
                    string rowId = source.Columns.Contains(UpdateRowId) ? Convert.ToString(given1[UpdateRowId], CultureInfo.InvariantCulture) : index.ToString(CultureInfo.InvariantCulture);
                    string key = Convert.ToString(given1[keyColumn.ColumnName], CultureInfo.InvariantCulture);
                    DataRow row = Find(table, key);
                    if (row == null && action == 1)
                    {
                        session.Error(RecordNotFoundError, "Record not found", table.TableName, key);
                    }
                    else if (row != null && action == 2)
                    {
                        session.Error(RecordExistsError, "Record already exists", table.TableName, key);
                    }
                    else
                    {
                        if (row == null)
                        {
                            row = table.NewRow();
                        }
                        foreach (DataColumn column in source.Columns)
                        {
                            if (table.Columns.Contains(column.ColumnName))
                            {
                                row[column.ColumnName] = given1[column];
                            }
                        }
                        if (row.RowState == DataRowState.Detached)
                        {
                            table.Rows.Add(row);
                        }
                        table.AcceptChanges();
                        session.Changed = true;
                        outcome.Rows.Add(row.ItemArray.Concat(new object[] { rowId, key }).ToArray());
                        continue;
                    }
                    DataRow failed = outcome.NewRow();
                    failed[UpdateRowId] = rowId;
                    failed[UpdatePrimaryKey] = key;
                    outcome.Rows.Add(failed);
                }
                result.Tables.Add(outcome);
            }
            return DataSetElement(result);
        }

        private const string UpdateRowId = "RowId";
        private const string UpdatePrimaryKey = "PRIMARYKEY";

        // SELECT * | col [AS alias], ... FROM table [WHERE expression] [ORDER BY columns]
        private static readonly Regex SelectPattern = new Regex(
            @"^\s*SELECT\s+(?<cols>.+?)\s+FROM\s+(?<table>\w+)(\s+WHERE\s+(?<where>.+?))?(\s+ORDER\s+BY\s+(?<order>.+?))?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private XElement SqlQuery(XElement request, Session session)
        {
            Match match = SelectPattern.Match((string)request.Element("QUERY") ?? string.Empty);
            if (!match.Success)
            {
                session.Error(ProgramError, "The BOS stand-in runs only SELECT ... FROM table [WHERE ...] [ORDER BY ...]");
                return null;
            }
            DataTable table = Table(match.Groups["table"].Value, session);
            if (table == null)
            {
                return null;
            }
            DataRow[] rows = table.Select(
                match.Groups["where"].Success ? match.Groups["where"].Value : null,
                match.Groups["order"].Success ? match.Groups["order"].Value : null);
            string cols = match.Groups["cols"].Value.Trim();
            DataTable copy = Copy(table, rows, cols == "*" ? null : cols.Split(','));
            return DataSetElement("SQLQUERYRS", copy);
        }

        private XElement PagedData(XElement request, Session session)
        {
            if (request.Element("JOIN") != null || request.Element("GROUPBY") != null)
            {
                session.Error(ProgramError, "The BOS stand-in reads paged data from one table, without JOIN or GROUPBY");
                return null;
            }
            DataTable table = Table((string)request.Element("TABLE"), session);
            if (table == null)
            {
                return null;
            }
            string[] fields = request.Elements("FIELD").Select(f =>
            {
                string name = ((string)f).Split('.').Last().Trim();
                string alias = (string)f.Attribute("ALIAS");
                return string.IsNullOrEmpty(alias) ? name : name + " AS " + alias;
            }).ToArray();
            DataRow[] all = table.Select((string)request.Element("FILTER"), KeySort(table));
            List<DataRow> page = Page(table, all, request).ToList();
            int pageSize = (int?)request.Element("PAGE_SIZE") ?? 0;
            bool eof = pageSize <= 0 || page.Count < pageSize || Array.IndexOf(all, page.Last()) == all.Length - 1;
            DataTable copy = Copy(table, page, fields.Length == 0 ? null : fields);
            if ((bool?)request.Element("DISTINCT") == true)
            {
                copy = copy.DefaultView.ToTable(true, copy.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            }
            return new XElement("PAGEDDATARS",
                new XElement("EOF", XmlConvert.ToString(eof)),
                eof ? null : new XElement("LAST_KEY", Convert.ToString(page.Last()[table.PrimaryKey[0]], CultureInfo.InvariantCulture)),
                DataSetElement("DATA", copy));
        }

        private XElement AdminList(XElement request, Session session)
        {
            DataTable table = Table("ADMIN", session);
            if (table == null)
            {
                return null;
            }
            string installation = (string)request.Element("INST_CODE");
            bool archived = (bool?)request.Element("GET_ARCHIVED") ?? true;
            IEnumerable<DataRow> rows = table.Rows.Cast<DataRow>()
                .Where(r => installation == null || Convert.ToString(r["INST_CODE"], CultureInfo.InvariantCulture) == installation)
                .Where(r => archived || !(r["ARCHIVED"] is bool b && b));
            return new XElement("GETAUDITLISTRS", DataSetElement("ADMINS", Copy(table, rows, null)));
        }

        private XElement GetAdminSetting(XElement request, Session session)
        {
            DataRow row = AdminSetting((string)request.Element("FIELD"), session);
            if (row == null)
            {
                return null;
            }
            return new XElement("GETADMINSETTINGRS",
                new XElement("VALUE", new XAttribute("TYPE", row["TYPE"]), row["VALUE"]));
        }

        private XElement SetAdminSetting(XElement request, Session session)
        {
            DataRow row = AdminSetting((string)request.Element("FIELD"), session);
            if (row == null)
            {
                return null;
            }
            row["VALUE"] = (string)request.Element("VALUE");
            row.Table.AcceptChanges();
            session.Changed = true;
            return new XElement("SETADMINSETTINGRS");
        }

        private DataRow AdminSetting(string field, Session session)
        {
            DataTable table = Table("ADMINSETTING", session);
            DataRow row = table?.Rows.Cast<DataRow>().FirstOrDefault(r =>
                string.Equals((string)r["ADMIN"], session.Administration, StringComparison.OrdinalIgnoreCase) &&
                string.Equals((string)r["FIELD"], field, StringComparison.OrdinalIgnoreCase));
            if (table != null && row == null)
            {
                session.Error(RecordNotFoundError, "Unknown setting " + field + " in administration " + session.Administration, "ADMINSETTING", field);
            }
            return row;
        }

        // No licence serial: this back office is not licensed.
        private XElement Status(XElement request, Session session)
        {
            return new XElement("EBUSSTATRS",
                new XElement("LICENSE", string.Empty),
                new XElement("DTSERVER", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local)),
                new XElement("UPTIME", (int)(DateTime.Now - _started).TotalSeconds),
                new XElement("MESSAGECOUNT", _messageCount),
                new XElement("ERRORCOUNT", _errorCount),
                new XElement("WARNINGCOUNT", 0),
                new XElement("USER_FROM_MESSAGE", "Ignore"),
                new XElement("ADMIN_FROM_MESSAGE", "Ignore"),
                new XElement("USE_BOS_IMPERSONATION", "false"));
        }

        // Every module is unlicensed and every licence property empty.
        private static XElement License(XElement request, Session session)
        {
            return new XElement("LICENSERS",
                request.Elements("GET_MOD").Select(m => new XElement("GET_MOD", new XAttribute("MODULE", (string)m), "false")),
                request.Elements("GET_PROPERY").Select(p => new XElement("PROPERY_VALUE", new XAttribute("NAME", (string)p), string.Empty)));
        }

        private DataTable Table(string name, Session session)
        {
            DataTable table = name == null ? null : Data.Tables.Cast<DataTable>()
                .FirstOrDefault(t => string.Equals(t.TableName, name.Trim(), StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                session.Error(UnknownObjectError, "Unknown business object " + name, name);
            }
            else if (table.PrimaryKey.Length == 0)
            {
                table.PrimaryKey = new[] { table.Columns[0] };
            }
            return table;
        }

        private static DataRow Find(DataTable table, string key)
        {
            DataColumn column = table.PrimaryKey[0];
            try
            {
                return table.Rows.Find(Convert.ChangeType(key, column.DataType, CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static string KeySort(DataTable table)
        {
            return table.PrimaryKey[0].ColumnName;
        }

        // PAGE_SIZE, LAST_KEY (continue after that key) and START_INDEX (1-based).
        private static IEnumerable<DataRow> Page(DataTable table, IEnumerable<DataRow> rows, XElement request)
        {
            string lastKey = (string)request.Element("LAST_KEY");
            if (!string.IsNullOrEmpty(lastKey))
            {
                DataColumn column = table.PrimaryKey[0];
                var last = (IComparable)Convert.ChangeType(lastKey, column.DataType, CultureInfo.InvariantCulture);
                rows = rows.Where(r => last.CompareTo(r[column]) < 0);
            }
            int start = (int?)request.Element("START_INDEX") ?? 1;
            rows = rows.Skip(Math.Max(0, start - 1));
            int size = (int?)request.Element("PAGE_SIZE") ?? 0;
            return size > 0 ? rows.Take(size) : rows;
        }

        // The rows with the named columns ("name" or "name AS alias"), or all columns for null.
        private static DataTable Copy(DataTable table, IEnumerable<DataRow> rows, string[] columns)
        {
            DataTable copy = table.Clone();
            copy.PrimaryKey = null;
            foreach (DataRow row in rows)
            {
                copy.ImportRow(row);
            }
            if (columns == null)
            {
                return copy;
            }
            var names = columns.Select(c => Regex.Split(c.Trim(), @"\s+AS\s+", RegexOptions.IgnoreCase)).ToList();
            DataTable result = copy.DefaultView.ToTable(table.TableName, false, names.Select(n => n[0]).ToArray());
            for (int i = 0; i < names.Count; i++)
            {
                if (names[i].Length > 1)
                {
                    result.Columns[i].ColumnName = names[i][1];
                }
            }
            return result;
        }

        private static XElement DataSetElement(string name, DataTable table)
        {
            var data = new DataSet(name);
            data.Tables.Add(table);
            return DataSetElement(data);
        }

        // The DataSet's XML with its schema inline, the form DataSetResponse reads.
        private static XElement DataSetElement(DataSet data)
        {
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                data.WriteXml(writer, XmlWriteMode.WriteSchema);
                return XElement.Parse(writer.ToString());
            }
        }

        private sealed class Session
        {
            public readonly List<XElement> Errors = new List<XElement>();
            public string ApplicationId;
            public string Administration;
            public bool Changed;

            public void Error(int number, string message, string alias = null, string primaryKey = null)
            {
                Errors.Add(new XElement("ERROR",
                    new XElement("NUMBER", number),
                    new XElement("MESSAGE", message),
                    new XElement("ALIAS", alias ?? string.Empty),
                    new XElement("PRIMARYKEY", primaryKey ?? string.Empty)));
            }
        }
    }
}
