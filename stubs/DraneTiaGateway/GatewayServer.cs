// Stand-in for the DraneTia.Net gateway (av/avnetgateway/*) and the DraneTia Web gateway
// (av/avwebgateway/*), servers these machines lack. It listens on 127.0.0.1 only, keeps in memory
// what the 021 client sends (companies, users, user groups, back-office user, application rights,
// push messages; Web users, companies and BOS credentials per serial number) and answers from it,
// with paging (HasMoreData, continued after the last key) as the client reads it. The applications
// themselves are given to it (Applications, or --applications FILE).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Stubs.DraneTiaGateway
{
    public sealed class GatewayServer : IDisposable
    {
        private static readonly JsonNodeOptions NodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _sync = new object();

        public GatewayServer(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
        }

        public string Url { get; }
        public int PageSize { get; set; } = 50;

        // DraneTia.Net, each keyed as the client pages it
        public SortedDictionary<string, JsonObject> Companies { get; } = new SortedDictionary<string, JsonObject>(StringComparer.Ordinal);
        public SortedDictionary<string, JsonObject> Users { get; } = new SortedDictionary<string, JsonObject>(StringComparer.Ordinal);
        public SortedDictionary<string, JsonObject> UserGroups { get; } = new SortedDictionary<string, JsonObject>(StringComparer.Ordinal);
        public SortedDictionary<string, JsonObject> Applications { get; } = new SortedDictionary<string, JsonObject>(StringComparer.Ordinal);
        public Dictionary<string, List<string>> UserApplications { get; } = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, List<string>> UserGroupApplications { get; } = new Dictionary<string, List<string>>(StringComparer.Ordinal);
        public JsonObject BackOfficeUser { get; private set; }
        public List<JsonObject> PushMessages { get; } = new List<JsonObject>();

        // DraneTia Web, per serial number
        public Dictionary<string, Tenant> Tenants { get; } = new Dictionary<string, Tenant>(StringComparer.Ordinal);

        public sealed class Tenant
        {
            public SortedDictionary<string, string> Users { get; } = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public List<JsonObject> Companies { get; set; } = new List<JsonObject>();
            public JsonObject BosCredentials { get; set; }
        }

        public void LoadApplications(string file)
        {
            foreach (var application in JsonNode.Parse(File.ReadAllText(file), NodeOptions).AsArray())
            {
                Applications[(string)application["ApiKey"]] = application.AsObject();
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            int status;
            string body;
            try
            {
                string text;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                var json = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text, NodeOptions);
                lock (_sync)
                {
                    (status, body) = Route(request.HttpMethod, request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant(), request.QueryString, json);
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is KeyNotFoundException || e is NullReferenceException)
            {
                (status, body) = Error(400, "BadRequest", e.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private (int, string) Route(string method, string path, System.Collections.Specialized.NameValueCollection query, JsonNode json)
        {
            switch (method + " " + path)
            {
                case "GET /av/avnetgateway/avdranetiaversion":
                case "GET /av/avwebgateway/avdranetiaversion":
                    return (200, new JsonObject { ["Result"] = "Connected to " + path.Split('/')[2] }.ToJsonString());

                case "GET /av/avnetgateway/avcompanies":
                    return query["code"] != null ? One(Companies, query["code"]) : Page(Companies, query["lastKey"], "Companies");
                case "POST /av/avnetgateway/avcompanies":
                    return Create(Companies, json, "Code");
                case "PUT /av/avnetgateway/avcompanies":
                    return Update(Companies, json, "Code");
                case "DELETE /av/avnetgateway/avcompanies":
                    return Delete(Companies, query["code"]);

                case "GET /av/avnetgateway/avusers":
                    return query["DraneTiaUserName"] != null ? One(Users, query["DraneTiaUserName"]) : Page(Users, query["lastKey"], "Users");
                case "POST /av/avnetgateway/avusers":
                    return Create(Users, json, "DraneTiaUserName");
                case "PUT /av/avnetgateway/avusers":
                    return Update(Users, json, "DraneTiaUserName");
                case "DELETE /av/avnetgateway/avusers":
                    return Delete(Users, query["DraneTiaUserName"]);

                case "GET /av/avnetgateway/avusergroups":
                    return query["draneTiaUserGroupName"] != null ? One(UserGroups, query["draneTiaUserGroupName"]) : Page(UserGroups, query["lastKey"], "UserGroups");
                case "POST /av/avnetgateway/avusergroups":
                    return Create(UserGroups, json, "Name");
                case "PUT /av/avnetgateway/avusergroups":
                    return Update(UserGroups, json, "Name");
                case "DELETE /av/avnetgateway/avusergroups":
                    return Delete(UserGroups, query["name"]);

                case "PUT /av/avnetgateway/avbackofficeuser":
                    if (string.IsNullOrEmpty((string)json?["Name"]))
                    {
                        return Error(400, "InvalidBackOfficeUser", "The back-office user needs a name.");
                    }
                    BackOfficeUser = json.AsObject();
                    return (204, null);

                case "GET /av/avnetgateway/avapplications":
                    return Page(ApplicationsOf(query["draneTiaUserName"], query["includeApplicationsAllowedThroughUserGroups"] == "true"), query["lastKey"], "Applications");
                case "PUT /av/avnetgateway/avapplications":
                    return SetApplications(UserApplications, (string)json["DraneTiaUserName"], json, Users);
                case "GET /av/avnetgateway/avusergroupapplications":
                    return Page(ApplicationsOfGroup(query["userGroupName"]), query["lastKey"], "Applications");
                case "PUT /av/avnetgateway/avusergroupapplications":
                    return SetApplications(UserGroupApplications, (string)json["UserGroupName"], json, UserGroups);

                case "POST /av/avnetgateway/avpushmessage":
                    if (string.IsNullOrEmpty((string)json?["Email"]))
                    {
                        return Error(400, "InvalidPushMessage", "A push message needs an e-mail address.");
                    }
                    PushMessages.Add(json.AsObject());
                    return (204, null);

                case "POST /av/avwebgateway/users/register":
                    TenantOf(json).Users[(string)json["draneTiaUserName"]] = (string)json["email"];
                    return (204, null);
                case "DELETE /av/avwebgateway/users/deregister":
                    return TenantOf(json).Users.Remove((string)json["draneTiaUserName"])
                        ? (204, (string)null)
                        : Error(404, "UserNotFound", "User " + (string)json["draneTiaUserName"] + " is not registered.");
                case "GET /av/avwebgateway/users":
                    return (200, new JsonArray(TenantOf(query["serialNumber"]).Users
                        .Select(u => (JsonNode)new JsonObject { ["draneTiaUserName"] = u.Key, ["emailAddress"] = u.Value }).ToArray()).ToJsonString());
                case "POST /av/avwebgateway/companies/sync":
                    TenantOf(json).Companies = json["companies"].AsArray().Select(c => c.DeepClone().AsObject()).ToList();
                    return (204, null);
                case "GET /av/avwebgateway/companies":
                    return (200, new JsonArray(TenantOf(query["serialNumber"]).Companies
                        .Select(c => (JsonNode)new JsonObject { ["code"] = (string)c["code"], ["description"] = (string)c["description"] }).ToArray()).ToJsonString());
            }

            var segments = path.Split('/');
            if (segments.Length == 6 && segments[3] == "tenants")
            {
                var tenant = TenantOf(Uri.UnescapeDataString(segments[4]));
                if (method == "PUT" && segments[5] == "bos-credentials")
                {
                    if (string.IsNullOrEmpty((string)json?["username"]) || string.IsNullOrEmpty((string)json["password"]))
                    {
                        return Error(400, "InvalidCredentials", "User name and password are required.");
                    }
                    tenant.BosCredentials = json.AsObject();
                    return (204, null);
                }
                if (method == "GET" && segments[5] == "bos-status")
                {
                    return (200, new JsonObject { ["serialNumber"] = segments[4], ["hasBosCredentials"] = tenant.BosCredentials != null }.ToJsonString());
                }
            }
            return Error(404, "NotFound", method + " " + path + " is not served.");
        }

        private static (int, string) Error(int status, string code, string message)
        {
            return (status, new JsonObject { ["ErrorCode"] = code, ["ErrorMessage"] = message }.ToJsonString());
        }

        private static (int, string) One(SortedDictionary<string, JsonObject> store, string key)
        {
            return store.TryGetValue(key, out var item) ? (200, item.ToJsonString()) : (204, (string)null);
        }

        private (int, string) Page(IEnumerable<KeyValuePair<string, JsonObject>> items, string lastKey, string name)
        {
            var rest = items.Where(i => lastKey == null || string.CompareOrdinal(i.Key, lastKey) > 0).ToList();
            var page = new JsonArray(rest.Take(PageSize).Select(i => i.Value.DeepClone()).ToArray());
            return (200, new JsonObject { [name] = page, ["HasMoreData"] = rest.Count > PageSize }.ToJsonString());
        }

        private static (int, string) Create(SortedDictionary<string, JsonObject> store, JsonNode json, string keyName)
        {
            string key = (string)json?[keyName];
            if (string.IsNullOrEmpty(key))
            {
                return Error(400, "Missing" + keyName, keyName + " is required.");
            }
            if (store.ContainsKey(key))
            {
                return Error(409, "AlreadyExists", key + " already exists.");
            }
            store[key] = json.AsObject();
            return (204, null);
        }

        private static (int, string) Update(SortedDictionary<string, JsonObject> store, JsonNode json, string keyName)
        {
            string key = (string)json?[keyName];
            if (key == null || !store.ContainsKey(key))
            {
                return Error(404, "NotFound", key + " does not exist.");
            }
            store[key] = json.AsObject();
            return (204, null);
        }

        private static (int, string) Delete(SortedDictionary<string, JsonObject> store, string key)
        {
            return key != null && store.Remove(key) ? (204, (string)null) : Error(404, "NotFound", key + " does not exist.");
        }

        private (int, string) SetApplications(Dictionary<string, List<string>> rights, string owner, JsonNode json, SortedDictionary<string, JsonObject> owners)
        {
            if (owner == null || !owners.ContainsKey(owner))
            {
                return Error(404, "NotFound", owner + " does not exist.");
            }
            var keys = json["ApiKeys"].AsArray().Select(k => (string)k).ToList();
            var unknown = keys.FirstOrDefault(k => !Applications.ContainsKey(k));
            if (unknown != null)
            {
                return Error(400, "UnknownApplication", "Application " + unknown + " does not exist.");
            }
            rights[owner] = keys;
            return (204, null);
        }

        private IEnumerable<KeyValuePair<string, JsonObject>> ApplicationsOf(string userName, bool includeGroups)
        {
            if (userName == null)
            {
                return Applications;
            }
            var keys = new HashSet<string>(UserApplications.TryGetValue(userName, out var own) ? own : new List<string>());
            if (includeGroups)
            {
                foreach (var group in UserGroups.Values.Where(g => g["ConnectedUsers"]?.AsArray().Any(u => (string)u == userName) == true))
                {
                    keys.UnionWith(UserGroupApplications.TryGetValue((string)group["Name"], out var granted) ? granted : new List<string>());
                }
            }
            return Applications.Where(a => keys.Contains(a.Key));
        }

        private IEnumerable<KeyValuePair<string, JsonObject>> ApplicationsOfGroup(string groupName)
        {
            var keys = groupName != null && UserGroupApplications.TryGetValue(groupName, out var granted) ? granted : new List<string>();
            return Applications.Where(a => keys.Contains(a.Key));
        }

        private Tenant TenantOf(JsonNode json)
        {
            return TenantOf((string)json["serialNumber"]);
        }

        private Tenant TenantOf(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber))
            {
                throw new InvalidOperationException("serialNumber is required.");
            }
            if (!Tenants.TryGetValue(serialNumber, out var tenant))
            {
                Tenants[serialNumber] = tenant = new Tenant();
            }
            return tenant;
        }
    }
}
