// Stand-in for the DraneTia Net API v2 (api/v2/...), a sign-in and data server these machines lack.
// It checks the x-apikey header on every call and the x-token/x-userid pair it handed out at
// authenticate on the others; it answers companies and company users a page at a time, the
// accountant reports and invoice PDFs as small PDFs made from what was asked, all from the users,
// companies and invoices it is given. The access-right check always answers false: no access.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using Stubs.HttpStandIn;

namespace Stubs.DraneTiaNetApi
{
    public sealed class DraneTiaNetApiServer : HttpStandInServer
    {
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();

        public DraneTiaNetApiServer(int port, X509Certificate2 certificate)
            : base(port, certificate)
        {
        }

        public string ApiKey { get; set; }
        public int PageSize { get; set; } = 50;

        /// <summary>Each user: Id, EmailAddress, FullName, Password, Companies (ids).</summary>
        public List<JsonObject> Users { get; } = new List<JsonObject>();

        /// <summary>Each company: Id, Code, Description.</summary>
        public List<JsonObject> Companies { get; } = new List<JsonObject>();

        /// <summary>Each invoice: Company, ContactCode, InvoiceNumber, Amount.</summary>
        public List<JsonObject> Invoices { get; } = new List<JsonObject>();

        /// <summary>Reads {"apiKey": ..., "users": [...], "companies": [...], "invoices": [...]}.</summary>
        public override void Load(string file)
        {
            var data = JsonNode.Parse(File.ReadAllText(file));
            ApiKey = (string)data["apiKey"];
            Users.AddRange(data["users"].AsArray().Select(u => u.DeepClone().AsObject()));
            Companies.AddRange(data["companies"].AsArray().Select(c => c.DeepClone().AsObject()));
            Invoices.AddRange(data["invoices"].AsArray().Select(i => i.DeepClone().AsObject()));
        }

        protected override Response Handle(Request request)
        {
            if (request.Header("x-apikey") != ApiKey)
            {
                return new Response(401, "Invalid API key", "text/plain");
            }

            var path = request.Path.TrimStart('/');
            if (path == "api/v2/authenticate" && request.Method == "POST")
            {
                var form = request.Form;
                var user = Users.FirstOrDefault(u => string.Equals((string)u["EmailAddress"], form["emailAddress"], StringComparison.OrdinalIgnoreCase)
                    && (string)u["Password"] == form["password"]);
                if (user == null)
                {
                    return new Response(403, "Unknown e-mail address or wrong password", "text/plain");
                }
                var token = Guid.NewGuid().ToString("N");
                lock (_tokens) _tokens[token] = (string)user["Id"];
                return new Response(200, new JsonObject { ["UserId"] = (string)user["Id"], ["Token"] = token }.ToJsonString());
            }

            string userId;
            lock (_tokens) _tokens.TryGetValue(request.Header("x-token") ?? string.Empty, out userId);
            var caller = Users.FirstOrDefault(u => userId != null && (string)u["Id"] == userId && string.Equals(userId, request.Header("x-userid"), StringComparison.OrdinalIgnoreCase));
            if (caller == null)
            {
                return new Response(401, "Invalid token", "text/plain");
            }

            var ownCompanies = caller["Companies"].AsArray().Select(c => (string)c).ToList();
            if (path == "api/v2/checkaccess")
            {
                return new Response(200, "false");
            }
            if (path == "api/v2/companies")
            {
                return Page(Companies.Where(c => ownCompanies.Contains((string)c["Id"])), request);
            }

            var companyId = request.Header("x-company");
            var company = Companies.FirstOrDefault(c => ownCompanies.Contains((string)c["Id"]) && string.Equals((string)c["Id"], companyId, StringComparison.OrdinalIgnoreCase));
            if (company == null)
            {
                return new Response(404, "Company not found", "text/plain");
            }

            switch (path)
            {
                case "api/v2/companyusers":
                    return Page(Users.Where(u => u["Companies"].AsArray().Any(c => (string)c == (string)company["Id"]))
                        .Select(u => new JsonObject { ["Id"] = u["Id"]?.DeepClone(), ["EmailAddress"] = u["EmailAddress"]?.DeepClone(), ["FullName"] = u["FullName"]?.DeepClone() }), request);
                case "api/v2/accountantreports":
                    var name = request.Query["name"];
                    if (name != "CashFlowPdf" && name != "InputStatusPdf")
                    {
                        return new Response(400, "Unknown report", "text/plain");
                    }
                    var title = name == "CashFlowPdf" ? "Cash flow type " + request.Query["CashFlowReportType"] : "Input status";
                    return new Response(200, new JsonObject { ["Contents"] = Convert.ToBase64String(Pdf(title + " " + company["Code"])) }.ToJsonString());
                case "api/v2/salesinvoices":
                    var invoice = Invoices.FirstOrDefault(i => (string)i["Company"] == (string)company["Id"]
                        && (string)i["ContactCode"] == request.Query["contactCode"] && (string)i["InvoiceNumber"] == request.Query["invoiceNumber"]);
                    if (invoice == null)
                    {
                        return new Response(404, "Invoice not found", "text/plain");
                    }
                    return new Response(200, new JsonObject { ["InvoicePdf"] = Convert.ToBase64String(Pdf("Invoice " + invoice["InvoiceNumber"] + " " + invoice["ContactCode"] + " " + invoice["Amount"])) }.ToJsonString());
                default:
                    return new Response(404, "Not found", "text/plain");
            }
        }

        // pagenumber counts from 1; a page past the end is empty.
        private Response Page(IEnumerable<JsonObject> items, Request request)
        {
            int.TryParse(request.Query["pagenumber"], out int page);
            var rows = items.Skip(Math.Max(page - 1, 0) * PageSize).Take(page < 1 ? 0 : PageSize).Select(i => i.DeepClone());
            return new Response(200, new JsonArray(rows.ToArray()).ToJsonString());
        }
    }
}
