// Stand-in for the Infoline redirector's licence-usage API (api/v1/licenses), a server these
// machines lack. It checks the Basic user:secret it is given (401 otherwise), checks the query
// (400 with {"error": ...}) and answers the usage logs it keeps for the serial number, one page of
// Rows at a time, as the 022 client reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using Stubs.HttpStandIn;

namespace Stubs.InfolineRedirector
{
    public sealed class InfolineRedirectorServer : HttpStandInServer
    {
        public InfolineRedirectorServer(int port, X509Certificate2 certificate)
            : base(port, certificate)
        {
        }

        public string Username { get; set; }
        public string Secret { get; set; }
        public List<JsonObject> UsageLogs { get; } = new List<JsonObject>();

        /// <summary>Reads {"username": ..., "secret": ..., "usageLogs": [...]}.</summary>
        public override void Load(string file)
        {
            var data = JsonNode.Parse(File.ReadAllText(file));
            Username = (string)data["username"];
            Secret = (string)data["secret"];
            UsageLogs.AddRange(data["usageLogs"].AsArray().Select(l => l.DeepClone().AsObject()));
        }

        protected override Response Handle(Request request)
        {
            if (request.Method != "GET" || request.Path.TrimEnd('/') != "/api/v1/licenses")
            {
                return Error(404, "Not found");
            }

            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Username + ":" + Secret));
            if (request.Header("Authorization") != expected)
            {
                return Error(401, "Unauthorized");
            }

            var serialNumber = request.Query["SerialNumber"];
            if (string.IsNullOrEmpty(serialNumber))
            {
                return Error(400, "SerialNumber is required");
            }

            if (!int.TryParse(request.Query["Page"], out int page) || page < 1 || !int.TryParse(request.Query["Rows"], out int rows) || rows < 1)
            {
                return Error(400, "Page and Rows must be at least 1");
            }

            var logs = UsageLogs.Where(l => (string)l["SerialNumber"] == serialNumber).ToList();
            var result = new JsonObject
            {
                ["PageNumber"] = page,
                ["PageSize"] = rows,
                ["PageCount"] = (logs.Count + rows - 1) / rows,
                ["TotalRowCount"] = logs.Count,
                ["Rows"] = new JsonArray(logs.Skip((page - 1) * rows).Take(rows).Select(l => l.DeepClone()).ToArray()),
            };
            return new Response(200, result.ToJsonString());
        }

        private static Response Error(int status, string message)
        {
            return new Response(status, new JsonObject { ["error"] = message }.ToJsonString());
        }
    }
}
