// Stand-in for the Brisavio payroll SOAP service (CompanyService and DebtorService, SOAP 1.1), a
// server these machines lack. Over https on 127.0.0.1 it answers the operations the 028 jobs call
// from the companies and salary runs it is given: List_GetAll, Run_GetList, the four
// Journals_GetByRun*_v2 (journal XML totalled from each run's journal entries per account and per
// cost center, department or employee) and Environment_Get. Each call's AuthHeader(WithDomain)
// must carry the user and token it was given (and no other domain than its own), otherwise it
// answers a SOAP fault "BrisavioException: 1001", as the client reads it. Header children are read
// by local name, because Mono's WCF writes them in DataContract form (usernameField, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using Stubs.HttpStandIn;

namespace Stubs.BrisavioPayroll
{
    public sealed class BrisavioPayrollServer : HttpStandInServer
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "https://api.brisavio.nl/soap/v3/";

        public BrisavioPayrollServer(int port, X509Certificate2 certificate)
            : base(port, certificate)
        {
        }

        public string Username { get; set; }
        public string Token { get; set; }
        public string Domain { get; set; }
        public string SubDomain { get; set; }

        /// <summary>Each: ID, Name, Number, LoonaangifteTijdvak, Email, PhoneNumber, FaxNumber, Website.</summary>
        public List<JsonObject> Companies { get; } = new List<JsonObject>();

        /// <summary>Each: ID, CompanyId, Number, Year, PeriodStart, PeriodEnd, Description, RunAt, IsLocked and
        /// Journal (entries: Account, CostCenter, Department, Employee, Debit, Credit).</summary>
        public List<JsonObject> Runs { get; } = new List<JsonObject>();

        /// <summary>Reads {"username", "token", "domain", "subDomain", "companies": [...], "runs": [...]}.</summary>
        public override void Load(string file)
        {
            var data = JsonNode.Parse(File.ReadAllText(file));
            Username = (string)data["username"];
            Token = (string)data["token"];
            Domain = (string)data["domain"];
            SubDomain = (string)data["subDomain"];
            Companies.AddRange(data["companies"].AsArray().Select(c => c.DeepClone().AsObject()));
            Runs.AddRange(data["runs"].AsArray().Select(r => r.DeepClone().AsObject()));
        }

        protected override Response Handle(Request request)
        {
            XDocument envelope;
            try
            {
                envelope = XDocument.Parse(request.Body);
            }
            catch (System.Xml.XmlException)
            {
                return Fault("Client", "Request is not XML");
            }
            var operation = envelope.Root.Element(Soap + "Body")?.Elements().FirstOrDefault();
            if (operation == null)
            {
                return Fault("Client", "No SOAP body");
            }
            XNamespace ns = operation.Name.Namespace;
            var service = ns.NamespaceName.StartsWith(ServiceNamespace, StringComparison.Ordinal) ? ns.NamespaceName.Substring(ServiceNamespace.Length) : string.Empty;

            var header = envelope.Root.Element(Soap + "Header")?.Elements().FirstOrDefault(h => h.Name.LocalName.StartsWith("AuthHeader", StringComparison.Ordinal));
            string domain = Child(header, "Domain");
            if (header == null || Child(header, "Username") != Username || Child(header, "Token") != Token
                || (!string.IsNullOrEmpty(domain) && domain != Domain))
            {
                return BrisavioFault(1001, "Invalid username, token or domain");
            }

            var name = operation.Name.LocalName;
            int Argument(string argument) => int.Parse(Child(operation, argument) ?? "0", CultureInfo.InvariantCulture);
            object result;
            switch (service + "/" + name)
            {
                case "CompanyService/List_GetAll":
                    result = Companies.Select(c => Element(ns + "Company", c, "ID", "Name", "Number", "LoonaangifteTijdvak", "Email", "PhoneNumber", "FaxNumber", "Website"));
                    break;
                case "CompanyService/Run_GetList":
                    if (!Companies.Any(c => (int)c["ID"] == Argument("CompanyId")))
                    {
                        return BrisavioFault(2001, "Company not found");
                    }
                    result = Runs.Where(r => (int)r["CompanyId"] == Argument("CompanyId") && (int)r["Year"] == Argument("Year"))
                        .Select(r => Element(ns + "RunInfo", r, "ID", "Number", "Year", "PeriodStart", "PeriodEnd", "Description", "RunAt", "IsLocked"));
                    break;
                case "CompanyService/Journals_GetByRunCompany_v2":
                case "CompanyService/Journals_GetByRunCostCenter_v2":
                case "CompanyService/Journals_GetByRunDepartment_v2":
                case "CompanyService/Journals_GetByRunEmployee_v2":
                    var run = Runs.FirstOrDefault(r => (int)r["CompanyId"] == Argument("CompanyId") && (int)r["ID"] == Argument("RunId") && (int)r["Year"] == Argument("intYear"));
                    if (run == null)
                    {
                        return BrisavioFault(2002, "Salary run not found");
                    }
                    result = Journal(run, name.Substring("Journals_GetByRun".Length).Replace("_v2", string.Empty)).ToString(SaveOptions.DisableFormatting);
                    break;
                case "DebtorService/Environment_Get":
                    result = new[] { new XElement(ns + "Domain", Domain), new XElement(ns + "SubDomain", SubDomain) };
                    break;
                default:
                    return Fault("Client", "Operation " + name + " is not served by this stand-in");
            }

            var reply = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(ns + (name + "Response"), new XElement(ns + (name + "Result"), result)))));
            return new Response(200, reply.ToString(SaveOptions.DisableFormatting), "text/xml");
        }

        // The run's journal entries totalled per account, and per the given dimension unless it is Company.
        private static XElement Journal(JsonObject run, string by)
        {
            var lines = run["Journal"].AsArray()
                .GroupBy(e => ((string)e["Account"], by == "Company" ? null : (string)e[by]))
                .OrderBy(g => g.Key.Item1, StringComparer.Ordinal).ThenBy(g => g.Key.Item2, StringComparer.Ordinal)
                .Select(g => new XElement("Line", new XAttribute("Account", g.Key.Item1),
                    g.Key.Item2 == null ? null : new XAttribute(by, g.Key.Item2),
                    new XAttribute("Debit", g.Sum(e => (decimal)e["Debit"]).ToString("0.00", CultureInfo.InvariantCulture)),
                    new XAttribute("Credit", g.Sum(e => (decimal)e["Credit"]).ToString("0.00", CultureInfo.InvariantCulture))));
            return new XElement("Journal", new XAttribute("CompanyId", (int)run["CompanyId"]), new XAttribute("RunId", (int)run["ID"]),
                new XAttribute("Year", (int)run["Year"]), new XAttribute("By", by), lines);
        }

        private static XElement Element(XName name, JsonObject item, params string[] members)
        {
            return new XElement(name, members.Where(m => item[m] != null).Select(m => new XElement(name.Namespace + m,
                item[m].GetValueKind() == System.Text.Json.JsonValueKind.String ? (string)item[m] : item[m].ToJsonString().ToLowerInvariant())));
        }

        private static string Child(XElement element, string name)
        {
            return element?.Elements().FirstOrDefault(e => e.Name.LocalName == name || e.Name.LocalName == char.ToLowerInvariant(name[0]) + name.Substring(1) + "Field")?.Value;
        }

        private static Response BrisavioFault(int number, string message)
        {
            return Fault("Server", "Server was unable to process request. ---> Brisavio.BrisavioException: " + number.ToString(CultureInfo.InvariantCulture) + " " + message);
        }

        private static Response Fault(string code, string message)
        {
            var fault = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(Soap + "Fault", new XElement("faultcode", "soap:" + code), new XElement("faultstring", message)))));
            return new Response(500, fault.ToString(SaveOptions.DisableFormatting), "text/xml");
        }
    }
}
