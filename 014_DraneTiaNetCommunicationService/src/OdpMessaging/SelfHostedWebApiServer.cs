namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web.Http;
    using DraneTia.Shared.Logging;

    /// <summary>
    /// Serves a Web API HttpServer on an HttpListener prefix: each request is handed to the server
    /// and its response written back.
    /// </summary>
    public sealed class SelfHostedWebApiServer : ISelfHostedWebApiServer
    {
        private readonly HttpMessageInvoker _invoker;
        private readonly HttpListener _listener = new HttpListener();

        public SelfHostedWebApiServer(HttpServer server, string baseAddress)
        {
            // The false argument keeps the invoker from disposing the HttpServer.
            _invoker = new HttpMessageInvoker(server ?? throw new ArgumentNullException(nameof(server)), false);
            _listener.Prefixes.Add(baseAddress);
        }

        public void Start()
        {
            _listener.Start();
            // Listen runs on the thread pool, so Start returns at once.
            Task.Run(Listen);
        }

        public void Stop()
        {
            // The guard makes Stop safe to repeat, which matters because Dispose calls it again
            // after the host's Stop.
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
        }

        public void Dispose()
        {
            Stop();
            _listener.Close();
            _invoker.Dispose();
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                // Each request is answered on its own task, so a slow one does not hold up the
                // next accept.
                _ = Task.Run(() => Answer(context));
            }
        }

        private async Task Answer(HttpListenerContext context)
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                if (context.Request.HasEntityBody)
                {
                    request.Content = new StreamContent(context.Request.InputStream);
                }
                foreach (string name in context.Request.Headers)
                {
                    string[] values = context.Request.Headers.GetValues(name);
                    // Headers the request rejects, such as Content-Type, are content headers. They
                    // are dropped when there is no body.
                    if (!request.Headers.TryAddWithoutValidation(name, values) && request.Content != null)
                    {
                        request.Content.Headers.TryAddWithoutValidation(name, values);
                    }
                }
                using (HttpResponseMessage response = await _invoker.SendAsync(request, CancellationToken.None))
                {
                    context.Response.StatusCode = (int)response.StatusCode;
                    foreach (var header in response.Headers)
                    {
                        // A header with several values goes out as one comma-joined line.
                        context.Response.Headers.Add(header.Key, string.Join(",", header.Value));
                    }
                    if (response.Content != null)
                    {
                        byte[] body = await response.Content.ReadAsByteArrayAsync();
                        // Of the content headers, only Content-Type and the length are copied to
                        // the response.
                        context.Response.ContentType = response.Content.Headers.ContentType?.ToString();
                        context.Response.ContentLength64 = body.Length;
                        await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageLogger.LogError(ex);
                // The 500 takes effect only if the response headers have not been sent yet.
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            finally
            {
                // Closing in finally sends the response and frees the connection on every path.
                context.Response.Close();
            }
        }
    }
}
