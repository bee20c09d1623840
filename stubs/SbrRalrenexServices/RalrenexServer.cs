// Stand-in for the Ralrenex document service (getTransactionDetails, getDocumentObj, getBankStatement).
// It answers from what it is given: per KvK number a transaction-details XML (whose documents a date
// range narrows by their Date header item) and bank statements (document ids with their dates), and
// per id a document (name, extension, content). Calls without an api key get a fault.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SbrRalrenexServices
{
    public sealed class RalrenexServer : HttpsSoapListener
    {
        private static readonly XNamespace Impl = "http://impl.services.dpc.sbs.yob.com";
        private static readonly XNamespace Rqrs = "http://rqrs.services.dpc.sbs.yob.com/xsd";
        private static readonly XNamespace ValueObjects = "http://valueobjects.dpc.sbs.yob.com/xsd";
        private const int Found = 0, NotFound = 1;
        private readonly ConcurrentDictionary<string, string> _transactionDetails = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string[]> _documents = new ConcurrentDictionary<string, string[]>();
        private readonly ConcurrentDictionary<string, List<KeyValuePair<long, DateTime>>> _statements = new ConcurrentDictionary<string, List<KeyValuePair<long, DateTime>>>();

        public RalrenexServer(int port) : base(port)
        {
        }

        public void AddTransactionDetails(string kvkNumber, string transactionDetailsXml) => _transactionDetails[kvkNumber] = transactionDetailsXml;

        public void AddDocument(string documentId, string name, string extension, string content) => _documents[documentId] = new[] { name, extension, content };

        public void AddBankStatement(string kvkNumber, long documentId, DateTime date)
        {
            var statements = _statements.GetOrAdd(kvkNumber, _ => new List<KeyValuePair<long, DateTime>>());
            lock (statements) statements.Add(new KeyValuePair<long, DateTime>(documentId, date));
        }

        protected override XElement Answer(XElement request)
        {
            if (string.IsNullOrEmpty(Value(request, "apiKey"))) throw new SoapFault("Client", "apiKey is required");
            switch (request.Name.LocalName)
            {
                case "getTransactionDetails": return TransactionDetails(request);
                case "getDocumentObj": return Document(request);
                case "getBankStatement": return BankStatements(request);
                default: throw new SoapFault("Client", "unknown operation " + request.Name.LocalName);
            }
        }

        private XElement TransactionDetails(XElement request)
        {
            string xml = _transactionDetails.TryGetValue(Value(request, "kvkNumber") ?? "", out var stored) ? stored : null;
            if (xml != null && InRange(request, out var start, out var end))
            {
                var document = XDocument.Parse(xml);
                var details = document.Root.Element("companyAdministration").Element("transactionDetails");
                foreach (var transaction in details.Elements("document").ToList())
                {
                    var date = transaction.Element("header")?.Elements("item").FirstOrDefault(i => (string)i.Attribute("name") == "Date");
                    if (date == null || !Within(DateTime.Parse(date.Value, CultureInfo.InvariantCulture), start, end)) transaction.Remove();
                }
                details.Element("numberOfDocuments").Value = details.Elements("document").Count().ToString(CultureInfo.InvariantCulture);
                xml = document.ToString();
            }
            return new XElement(Impl + "getTransactionDetailsResponse", new XElement(Impl + "return",
                new XElement(ValueObjects + "responseCode", xml == null ? NotFound : Found),
                new XElement(ValueObjects + "xbrlString", xml)));
        }

        private XElement Document(XElement request)
        {
            var answer = new XElement(Impl + "return");
            if (_documents.TryGetValue(Value(request, "documentId") ?? "", out var document))
            {
                answer.Add(new XElement(ValueObjects + "docExt", document[1]), new XElement(ValueObjects + "docName", document[0]),
                    new XElement(ValueObjects + "docString", document[2]), new XElement(ValueObjects + "responseCode", Found));
            }
            else
            {
                answer.Add(new XElement(ValueObjects + "responseCode", NotFound));
            }
            return new XElement(Impl + "getDocumentObjResponse", answer);
        }

        private XElement BankStatements(XElement request)
        {
            var statements = _statements.TryGetValue(Value(request, "kvkNumber") ?? "", out var stored) ? stored : new List<KeyValuePair<long, DateTime>>();
            bool range = InRange(request, out var start, out var end);
            var result = new XElement(Impl + "return");
            lock (statements)
                foreach (var statement in statements.Where(s => !range || Within(s.Value, start, end)))
                    result.Add(new XElement(Rqrs + "bankStatementsResponseCodeVO",
                        new XElement(ValueObjects + "documentId", statement.Key), new XElement(ValueObjects + "responseCode", Found)));
            return new XElement(Impl + "getBankStatementResponse", result);
        }

        /// <summary>Operation type 1 asks for the start to end date range; 2 for everything.</summary>
        private static bool InRange(XElement request, out DateTime start, out DateTime end)
        {
            start = end = DateTime.MinValue;
            if (Value(request, "operationType") != "1") return false;
            start = XmlConvert.ToDateTime(Value(request, "startDate"), XmlDateTimeSerializationMode.Unspecified).Date;
            end = XmlConvert.ToDateTime(Value(request, "endDate"), XmlDateTimeSerializationMode.Unspecified).Date;
            return true;
        }

        private static bool Within(DateTime date, DateTime start, DateTime end) => date.Date >= start && date.Date <= end;
    }
}
