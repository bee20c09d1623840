// Stand-in for the DraneTia back office (BOS), continued: the answers to the communication
// service's (014) own requests. Master data lives in the table MDMENTITY (a row per entity, marked
// CHANGED or DELETED by BOS for the next synchronisation), restores asked for in MDMRESTORE,
// progress reported back in MDMNOTIFICATION, platform messages handed in in RECEIVEDMESSAGE (refused
// when the table MESSAGETYPE exists and does not list the payload type), upload data types in
// DATASTORAGETYPE, upload results in DATASTORAGERESULT; these tables are made when first used.
// The VLS licence is not activated: no activation key, no instance.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.BosFileDrop
{
    public sealed partial class BosServer
    {
        public const int UnknownMessageTypeError = 10004;
        private int _executedTasks;

        /// <summary>How many EXECTASKRQ requests were answered.</summary>
        public int ExecutedTasks => _executedTasks;

        partial void AddServiceHandlers(Dictionary<string, Func<XElement, Session, XElement>> handlers)
        {
            handlers["VLSLICENSEINFORQ"] = (r, s) => new XElement("VLSLICENSEINFORS", new XElement("ACTIVATIONKEY"), new XElement("INSTANCEURI"));
            handlers["MDMCHNGDCOMPRQ"] = ChangedCompanies;
            handlers["MDMCHNGDDATARQ"] = ChangedData;
            handlers["MDMCOUNTRQ"] = (r, s) => new XElement("MDMCOUNTRS", new XElement("COUNT", Entities(r, (string)r.Element("ENTITYTYPE")).Count()));
            handlers["MDMENTITYIDSRQ"] = (r, s) => new XElement("MDMENTITYIDSRS",
                Entities(r, (string)r.Element("ENTITYTYPE")).Select(e => new XElement("ENTITYID", new XElement("PUBLICID", e["PUBLICID"]), new XElement("ENTITYTYPE", e["ENTITYTYPE"]))));
            handlers["MDMENTITIESRQ"] = GetEntities;
            handlers["MDMDELETERQ"] = DeleteEntities;
            handlers["MDMUPDATEENTITIESRQ"] = UpdateEntities;
            handlers["MDMPROGRESSNOTIFICATIONRQ"] = (r, s) => Store("MDMNOTIFICATION", r, "MDMPROGRESSNOTIFICATIONRS", s,
                "COUNTRYCODE", "ORGANIZATIONNUMBER", "OPERATIONID", "NOTIFICATIONCODE", "NOTIFICATIONDESCRIPTION");
            handlers["VISMAMSGRCVDRQ"] = MessageReceived;
            handlers["EXECTASKRQ"] = (r, s) => { Interlocked.Increment(ref _executedTasks); return new XElement("EXECTASKRS"); };
            handlers["DATASTORAGEDATATYPESRQ"] = (r, s) => new XElement("DATASTORAGEDATATYPESRS",
                EnsureTable("DATASTORAGETYPE", "DATATYPE").Rows.Cast<DataRow>().Select(t => new XElement("DATATYPE", t["DATATYPE"])));
            handlers["DATASTORAGERESULTRQ"] = (r, s) => Store("DATASTORAGERESULT", r, "DATASTORAGERESULTRS", s, "SUCCESSFUL", "USERNAME", "ERRORMESSAGE");
            MdmTable();
            RestoreTable();
        }

        private DataTable RestoreTable()
        {
            return EnsureTable("MDMRESTORE", "COUNTRYCODE", "ORGANIZATIONNUMBER", "ENTITYTYPE");
        }

        private DataTable EnsureTable(string name, params string[] columns)
        {
            DataTable table = Data.Tables[name];
            if (table == null)
            {
                table = Data.Tables.Add(name);
                foreach (string column in columns)
                {
                    table.Columns.Add(column, column == "CHANGED" || column == "DELETED" ? typeof(bool) : typeof(string));
                }
            }
            return table;
        }

        private DataTable MdmTable()
        {
            return EnsureTable("MDMENTITY", "COUNTRYCODE", "ORGANIZATIONNUMBER", "ENTITYTYPE", "PUBLICID", "SERIALIZEDDATA", "CHANGED", "DELETED");
        }

        private static bool Is(DataRow row, string column)
        {
            return row[column] is bool value && value;
        }

        // The company's entities that are not deleted, of one type or of all types (null).
        private IEnumerable<DataRow> Entities(XElement request, string type)
        {
            return MdmTable().Rows.Cast<DataRow>().Where(e =>
                (string)e["COUNTRYCODE"] == (string)request.Element("COUNTRYCODE") &&
                (string)e["ORGANIZATIONNUMBER"] == (string)request.Element("ORGANIZATIONNUMBER") &&
                (type == null || (string)e["ENTITYTYPE"] == type) && !Is(e, "DELETED")).ToList();
        }

        private DataRow Entity(XElement request, string type, string publicId)
        {
            return MdmTable().Rows.Cast<DataRow>().FirstOrDefault(e =>
                (string)e["COUNTRYCODE"] == (string)request.Element("COUNTRYCODE") &&
                (string)e["ORGANIZATIONNUMBER"] == (string)request.Element("ORGANIZATIONNUMBER") &&
                (string)e["ENTITYTYPE"] == type && (string)e["PUBLICID"] == publicId);
        }

        private XElement ChangedCompanies(XElement request, Session session)
        {
            var changed = MdmTable().Rows.Cast<DataRow>().Where(e => Is(e, "CHANGED") || Is(e, "DELETED"))
                .Select(e => Tuple.Create((string)e["COUNTRYCODE"], (string)e["ORGANIZATIONNUMBER"]))
                .Concat(RestoreTable().Rows.Cast<DataRow>()
                    .Select(r => Tuple.Create((string)r["COUNTRYCODE"], (string)r["ORGANIZATIONNUMBER"])))
                .Distinct();
            return new XElement("MDMCHNGDCOMPRS", changed.Select(c => new XElement("CHANGEDCOMPANY",
                new XElement("COUNTRYCODE", c.Item1),
                new XElement("ORGANIZATIONNUMBER", c.Item2),
                new XElement("MASTERDATATYPES", MdmTable().Rows.Cast<DataRow>()
                    .Where(e => (string)e["COUNTRYCODE"] == c.Item1 && (string)e["ORGANIZATIONNUMBER"] == c.Item2)
                    .Select(e => (string)e["ENTITYTYPE"]).Distinct().Select(t => new XElement("MASTERDATATYPE", t))))));
        }

        // Hands out the company's changes and restores once: changes are then marked as sent,
        // deleted entities removed, restores taken off the list.
        private XElement ChangedData(XElement request, Session session)
        {
            var result = new XElement("MDMCHNGDDATARS");
            DataTable table = MdmTable();
            foreach (DataRow entity in table.Rows.Cast<DataRow>().Where(e =>
                (string)e["COUNTRYCODE"] == (string)request.Element("COUNTRYCODE") &&
                (string)e["ORGANIZATIONNUMBER"] == (string)request.Element("ORGANIZATIONNUMBER") &&
                (Is(e, "CHANGED") || Is(e, "DELETED"))).ToList())
            {
                result.Add(new XElement("SYNCCHANGE",
                    new XElement("PUBLICID", entity["PUBLICID"]),
                    new XElement("ENTITYTYPE", entity["ENTITYTYPE"]),
                    new XElement("ISDELETED", Is(entity, "DELETED") ? "true" : "false")));
                if (Is(entity, "DELETED"))
                {
                    entity.Delete();
                }
                else
                {
                    entity["CHANGED"] = false;
                }
            }
            DataTable restores = RestoreTable();
            foreach (DataRow restore in restores.Rows.Cast<DataRow>().Where(r =>
                (string)r["COUNTRYCODE"] == (string)request.Element("COUNTRYCODE") &&
                (string)r["ORGANIZATIONNUMBER"] == (string)request.Element("ORGANIZATIONNUMBER")).ToList())
            {
                result.Add(new XElement("RESTORECHANGE", new XElement("ENTITYTYPE", restore["ENTITYTYPE"])));
                restore.Delete();
            }
            Data.AcceptChanges();
            session.Changed = true;
            return result;
        }

        private XElement GetEntities(XElement request, Session session)
        {
            var result = new XElement("MDMENTITIESRS");
            foreach (XElement id in request.Element("ENTITYIDS")?.Elements("ENTITYID") ?? Enumerable.Empty<XElement>())
            {
                DataRow entity = Entity(request, (string)id.Element("TYPE"), (string)id.Element("PUBLICID"));
                if (entity == null || Is(entity, "DELETED"))
                {
                    session.Error(RecordNotFoundError, "Entity not found", "MDMENTITY", (string)id.Element("PUBLICID"));
                    continue;
                }
                result.Add(new XElement("ENTITY",
                    new XElement("PUBLICID", entity["PUBLICID"]),
                    new XElement("ENTITYTYPE", entity["ENTITYTYPE"]),
                    new XElement("SERIALIZEDDATA", entity["SERIALIZEDDATA"])));
            }
            return result;
        }

        private XElement DeleteEntities(XElement request, Session session)
        {
            string type = (string)request.Element("ENTITYTYPE");
            IEnumerable<DataRow> doomed = type != null
                ? Entities(request, type)
                : request.Elements("ENTITYID").Select(id => Entity(request, (string)id.Element("ENTITYTYPE"), (string)id.Element("PUBLICID"))).Where(e => e != null).ToList();
            foreach (DataRow entity in doomed)
            {
                entity.Delete();
            }
            Data.AcceptChanges();
            session.Changed = true;
            return new XElement("MDMDELETERS");
        }

        // Entities that come from the platform: stored as they are, not marked as changed.
        private XElement UpdateEntities(XElement request, Session session)
        {
            DataTable table = MdmTable();
            foreach (XElement given in request.Elements("ENTITY"))
            {
                DataRow entity = Entity(request, (string)given.Element("ENTITYTYPE"), (string)given.Element("PUBLICID"));
                if (entity == null)
                {
                    entity = table.Rows.Add((string)request.Element("COUNTRYCODE"), (string)request.Element("ORGANIZATIONNUMBER"),
                        (string)given.Element("ENTITYTYPE"), (string)given.Element("PUBLICID"), null, false, false);
                }
                entity["SERIALIZEDDATA"] = (string)given.Element("SERIALIZEDDATA");
                entity["CHANGED"] = false;
                entity["DELETED"] = false;
            }
            Data.AcceptChanges();
            session.Changed = true;
            return new XElement("MDMUPDATEENTITIESRS");
        }

        private XElement MessageReceived(XElement request, Session session)
        {
            DataTable types = Data.Tables["MESSAGETYPE"];
            string type = (string)request.Element("PAYLOADMESSAGETYPE");
            if (types != null && !types.Rows.Cast<DataRow>().Any(t => string.Equals(Convert.ToString(t[0]), type, StringComparison.OrdinalIgnoreCase)))
            {
                session.Error(UnknownMessageTypeError, "Unknown message type " + type, "MESSAGETYPE", type);
                return null;
            }
            return Store("RECEIVEDMESSAGE", request, "VISMAMSGRCVDRS", session,
                "MESSAGEID", "COUNTRYCODE", "ORGANIZATION", "PAYLOADMESSAGETYPE", "MESSAGECATEGORY", "BODY", "BINARYBODY");
        }

        // Keeps the request's named elements as a row of the table and answers with an empty element.
        private XElement Store(string tableName, XElement request, string responseName, Session session, params string[] columns)
        {
            DataTable table = EnsureTable(tableName, columns);
            table.Rows.Add(columns.Select(c => (object)(string)request.Element(c)).ToArray());
            table.AcceptChanges();
            session.Changed = true;
            return new XElement(responseName);
        }
    }
}
