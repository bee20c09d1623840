// Base of the REST stand-ins in stubs/ (DalsaLorApi, InfolineRedirector, DraneTiaNetApi) for
// servers these machines lack: a small HTTP/1.1 server on 127.0.0.1 at the port the caller sets,
// plain or, given a certificate, over TLS (for clients that insist on https). One request per
// connection; each stand-in answers from what it keeps in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Stubs.HttpStandIn
{
    public abstract class HttpStandInServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly X509Certificate2 _certificate;

        protected HttpStandInServer(int port, X509Certificate2 certificate)
        {
            _certificate = certificate;
            _listener = new TcpListener(IPAddress.Loopback, port);
            Url = (certificate == null ? "http" : "https") + "://127.0.0.1:" + port + "/";
        }

        public string Url { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The start of a stand-in: --port N [--pfx FILE [--password P]] [--data FILE] and the
        /// stand-in's own options; serves until the process is stopped.
        /// </summary>
        public static int Run(string[] args, int port, Func<int, X509Certificate2, HttpStandInServer> create, Action<HttpStandInServer, string, string> option = null)
        {
            string pfx = null, password = string.Empty, data = null;
            var options = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--pfx": pfx = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    default: options.Add(new KeyValuePair<string, string>(args[i], args[i + 1])); break;
                }
            }
            using (var server = create(port, pfx == null ? null : new X509Certificate2(pfx, password)))
            {
                if (data != null)
                {
                    server.Load(data);
                }
                options.ForEach(o => option?.Invoke(server, o.Key, o.Value));
                server.Start();
                Console.WriteLine(server.GetType().Name + " listening on " + server.Url + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        /// <summary>Takes the data the stand-in answers from (a JSON file).</summary>
        public abstract void Load(string file);

        public void Start()
        {
            _listener.Start();
            Task.Run(AcceptLoop);
        }

        protected abstract Response Handle(Request request);

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    if (_certificate != null)
                    {
                        var tls = new SslStream(stream);
                        tls.AuthenticateAsServer(_certificate, false, System.Security.Authentication.SslProtocols.Tls12, false);
                        stream = tls;
                    }
                    var request = Read(stream);
                    Response response;
                    try { response = Handle(request); }
                    catch (Exception ex) { response = new Response(500, ex.Message, "text/plain"); }
                    Write(stream, response);
                }
                catch (IOException) { }
                catch (System.Security.Authentication.AuthenticationException) { }
            }
        }

        private static Request Read(Stream stream)
        {
            var request = new Request();
            var line = ReadLine(stream).Split(' ');
            request.Method = line[0];
            var target = line[1];
            int q = target.IndexOf('?');
            request.Path = q < 0 ? target : target.Substring(0, q);
            request.Query = HttpUtility.ParseQueryString(q < 0 ? string.Empty : target.Substring(q + 1));
            string header;
            while ((header = ReadLine(stream)).Length > 0)
            {
                int colon = header.IndexOf(':');
                request.Headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
            }
            var body = new byte[request.Headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
            for (int read = 0; read < body.Length;)
            {
                int n = stream.Read(body, read, body.Length - read);
                if (n == 0) throw new IOException("connection closed");
                read += n;
            }
            request.Body = Encoding.UTF8.GetString(body);
            return request;
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') bytes.Add((byte)b);
            }
            if (b < 0 && bytes.Count == 0) throw new IOException("connection closed");
            return Encoding.ASCII.GetString(bytes.ToArray());
        }

        private static void Write(Stream stream, Response response)
        {
            var body = Encoding.UTF8.GetBytes(response.Body ?? string.Empty);
            var head = "HTTP/1.1 " + response.Status + " " + (HttpStatusCode)response.Status + "\r\n"
                + "Content-Type: " + response.ContentType + "; charset=utf-8\r\n"
                + "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            var headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        /// <summary>A one-page PDF showing one line of text, for the stand-ins that hand out documents.</summary>
        public static byte[] Pdf(string line)
        {
            var text = line.Replace("(", "").Replace(")", "").Replace("\\", "");
            var stream = "BT /F1 12 Tf 72 720 Td (" + text + ") Tj ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + stream.Length + " >>\nstream\n" + stream + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        public sealed class Request
        {
            public string Method { get; set; }
            public string Path { get; set; }
            public NameValueCollection Query { get; set; }
            public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public string Body { get; set; }

            public NameValueCollection Form => HttpUtility.ParseQueryString(Body ?? string.Empty);

            public string Header(string name) => Headers.TryGetValue(name, out var value) ? value : null;
        }

        public sealed class Response
        {
            public Response(int status, string body, string contentType = "application/json")
            {
                Status = status;
                Body = body;
                ContentType = contentType;
            }

            public int Status { get; }
            public string Body { get; }
            public string ContentType { get; }

            public static Response Json(object value, int status = 200) => new Response(status, JsonSerializer.Serialize(value));
        }
    }
}
