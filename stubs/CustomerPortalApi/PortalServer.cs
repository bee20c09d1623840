// Stand-in for the Customer Portal REST API (api/v1/*) that 018 calls. It listens on 127.0.0.1
// only and keeps in memory the primary contact, the DraneTia Net and DraneTia Web environments and
// the validation e-mails it is given. Every call but authenticate must carry the access token the
// stand-in was started with in its Authorization header. Sign-in takes licence data, so
// authenticate always refuses (401).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace Stubs.CustomerPortalApi
{
    public sealed class PortalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _sync = new object();
        private readonly string _token;
        private readonly string _serial;

        public PortalServer(int port, string token, string serial)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _token = token;
            _serial = serial;
            _listener.Prefixes.Add(Url);
        }

        public string Url { get; }
        public JsonObject PrimaryContact { get; private set; }
        public JsonObject NetEnvironment { get; private set; }
        public JsonObject WebEnvironment { get; private set; }
        public List<JsonObject> ValidationEmails { get; } = new List<JsonObject>();

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose() => _listener.Close();

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string text;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                text = reader.ReadToEnd();
            int status;
            JsonNode body;
            try
            {
                lock (_sync)
                    (status, body) = Route(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath.ToLowerInvariant(),
                        context.Request.Headers["Authorization"], string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text));
            }
            catch (Exception e) when (e is System.Text.Json.JsonException || e is InvalidOperationException)
            {
                (status, body) = Error(400, "The request body is not valid: " + e.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(body?.ToJsonString() ?? string.Empty);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private (int, JsonNode) Route(string call, string token, JsonNode json)
        {
            if (call == "POST /api/v1/authenticate")
                return Error(401, "The licence could not be verified.");
            if (token != _token)
                return Error(401, "A valid access token is required.");
            switch (call)
            {
                case "GET /api/v1/primarycontact":
                    return PrimaryContact == null ? (204, null) : (200, PrimaryContact.DeepClone());
                case "POST /api/v1/primarycontact":
                    string email = (string)json?["EmailAddress"];
                    if (string.IsNullOrEmpty(email) || !email.Contains("@"))
                        return Error(400, "A valid e-mail address is required.");
                    if (email != (string)json["ConfirmEmailAddress"])
                        return Error(400, "The e-mail addresses do not match.");
                    PrimaryContact = json.AsObject();
                    return (204, null);
                case "GET /api/v1/serial":
                    return (200, JsonValue.Create(_serial));
                case "GET /api/v1/dranetianetenvironments":
                    return NetEnvironment == null ? (404, null) : (200, NetEnvironment.DeepClone());
                case "POST /api/v1/dranetianetenvironments":
                    return Create(json, NetEnvironment, e => NetEnvironment = e);
                case "GET /api/v1/dranetiawebenvironments":
                    return WebEnvironment == null ? (404, null) : (200, WebEnvironment.DeepClone());
                case "POST /api/v1/dranetiawebenvironments":
                    return Create(json, WebEnvironment, e => WebEnvironment = e);
                case "POST /api/v1/emailvalidation":
                    var sent = json.AsObject();
                    ValidationEmails.Add(sent);
                    var validation = (JsonObject)sent.DeepClone();
                    validation["ValidationSent"] = true;
                    validation["SentAt"] = DateTime.UtcNow.ToString("o");
                    return (200, validation);
                default:
                    return Error(404, "No such call: " + call);
            }
        }

        // Stores the environment asked for under a new id; there is one environment per licence.
        private (int, JsonNode) Create(JsonNode request, JsonObject existing, Action<JsonObject> store)
        {
            if (existing != null)
                return Error(409, "The environment already exists.");
            var environment = (JsonObject)request.DeepClone();
            environment["EnvironmentId"] = Guid.NewGuid().ToString();
            environment["Serial"] = _serial;
            store(environment);
            return (200, environment.DeepClone());
        }

        private static (int, JsonNode) Error(int status, string message) => (status, new JsonObject { ["errorMessage"] = message });
    }
}
