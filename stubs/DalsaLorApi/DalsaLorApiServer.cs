// Stand-in for the DalsaLor invoicing API v2, a server these machines lack. It takes the form POSTs
// of the 005 client (api_key, controller, action, ...) and answers invoice/list (filtered on
// modified[from]), invoice/show, invoice/download (a small PDF made from the invoice) and
// debtor/show from the invoices and debtors it is given. A wrong API key gets the API's error
// status; more requests in one second than RequestsPerSecond get the firewall's 403, or with
// RateLimitAsError the API's "rate limit" error status.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using Stubs.HttpStandIn;

namespace Stubs.DalsaLorApi
{
    public sealed class DalsaLorApiServer : HttpStandInServer
    {
        private readonly Queue<DateTime> _recent = new Queue<DateTime>();

        public DalsaLorApiServer(int port, X509Certificate2 certificate)
            : base(port, certificate)
        {
        }

        public string ApiKey { get; set; }
        public int RequestsPerSecond { get; set; }
        public bool RateLimitAsError { get; set; }
        public List<JsonObject> Invoices { get; } = new List<JsonObject>();
        public List<JsonObject> Debtors { get; } = new List<JsonObject>();

        /// <summary>Reads {"apiKey": ..., "invoices": [...], "debtors": [...]}.</summary>
        public override void Load(string file)
        {
            var data = JsonNode.Parse(File.ReadAllText(file));
            ApiKey = (string)data["apiKey"];
            Invoices.AddRange(data["invoices"].AsArray().Select(i => i.DeepClone().AsObject()));
            Debtors.AddRange(data["debtors"].AsArray().Select(d => d.DeepClone().AsObject()));
        }

        protected override Response Handle(Request request)
        {
            lock (_recent)
            {
                var now = DateTime.UtcNow;
                while (_recent.Count > 0 && now - _recent.Peek() > TimeSpan.FromSeconds(1)) _recent.Dequeue();
                _recent.Enqueue(now);
                if (RequestsPerSecond > 0 && _recent.Count > RequestsPerSecond)
                {
                    return RateLimitAsError ? Error("Rate limit exceeded: too many requests") : new Response(403, string.Empty, "text/plain");
                }
            }

            var form = request.Form;
            if (request.Method != "POST" || form["api_key"] != ApiKey)
            {
                return Error("Invalid API key");
            }

            switch (form["controller"] + "/" + form["action"])
            {
                case "invoice/list":
                    var from = form["modified[from]"];
                    var list = new JsonArray();
                    foreach (var invoice in Invoices.Where(i => from == null || string.CompareOrdinal((string)i["Modified"], from) >= 0))
                    {
                        list.Add(new JsonObject
                        {
                            ["Identifier"] = invoice["Identifier"]?.DeepClone(),
                            ["InvoiceCode"] = invoice["InvoiceCode"]?.DeepClone(),
                            ["Status"] = invoice["Status"]?.DeepClone(),
                            ["Modified"] = invoice["Modified"]?.DeepClone(),
                        });
                    }
                    return Success("invoices", list);
                case "invoice/show":
                    var shown = Find(Invoices, "InvoiceCode", form["InvoiceCode"]);
                    return shown == null ? Error("Invoice not found") : Success("invoice", shown.DeepClone());
                case "invoice/download":
                    var downloaded = Find(Invoices, "InvoiceCode", form["InvoiceCode"]);
                    return downloaded == null ? Error("Invoice not found") : Success("invoice", new JsonObject
                    {
                        ["Filename"] = (string)downloaded["InvoiceCode"] + ".pdf",
                        ["Base64"] = Convert.ToBase64String(Pdf($"Invoice {downloaded["InvoiceCode"]} {downloaded["DebtorCode"]} {downloaded["AmountIncl"]}")),
                        ["MimeType"] = "application/pdf",
                    });
                case "debtor/show":
                    var debtor = Find(Debtors, "DebtorCode", form["DebtorCode"]);
                    return debtor == null ? Error("Debtor not found") : Success("debtor", debtor.DeepClone());
                default:
                    return Error("Unknown controller or action");
            }
        }

        private static JsonObject Find(List<JsonObject> items, string key, string value)
        {
            return items.FirstOrDefault(i => (string)i[key] == value);
        }

        private static Response Success(string name, JsonNode value)
        {
            return new Response(200, new JsonObject { ["status"] = "success", [name] = value }.ToJsonString());
        }

        private static Response Error(string message)
        {
            return new Response(200, new JsonObject { ["status"] = "error", ["errors"] = new JsonArray(message) }.ToJsonString());
        }
    }
}
