// Stand-in for the WebView2 browser runtime (Microsoft.Web.WebView2.Core) that 002's viewer hosts:
// the Edge runtime and WebView2Loader are Windows-only hosts these machines lack. Only the members
// 002 calls. Navigation really loads the address (a file must exist, HTTP must answer 2xx); the
// page side is played by the caller through RaiseWebMessage and RequestNewWindow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebErrorStatus
    {
        Unknown,
        CertificateCommonNameIsIncorrect,
        CertificateExpired,
        ClientCertificateContainsErrors,
        CertificateRevoked,
        CertificateIsInvalid,
        ServerUnreachable,
        Timeout,
        ErrorHttpInvalidServerResponse,
        ConnectionAborted,
        ConnectionReset,
        Disconnected,
        CannotConnect,
        HostNameNotResolved,
        OperationCanceled,
        RedirectFailed,
        UnexpectedError,
        ValidAuthenticationCredentialsRequired,
        ValidProxyAuthenticationCredentialsRequired,
    }

    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2Environment
    {
        private CoreWebView2Environment(string userDataFolder)
        {
            UserDataFolder = userDataFolder;
        }

        public string UserDataFolder { get; }

        /// <summary>
        /// This always succeeds and only creates the user data folder. The real CreateAsync needs
        /// the installed runtime and fails without it.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            if (!string.IsNullOrEmpty(userDataFolder))
                Directory.CreateDirectory(userDataFolder);
            return Task.FromResult(new CoreWebView2Environment(userDataFolder));
        }
    }

    public class CoreWebView2Settings
    {
        public bool AreDefaultContextMenusEnabled { get; set; } = true;

        public bool IsWebMessageEnabled { get; set; } = true;
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(Exception exception)
        {
            InitializationException = exception;
        }

        public bool IsSuccess => InitializationException == null;

        public Exception InitializationException { get; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(CoreWebView2WebErrorStatus? error)
        {
            IsSuccess = error == null;
            WebErrorStatus = error ?? CoreWebView2WebErrorStatus.Unknown;
        }

        public bool IsSuccess { get; }

        public CoreWebView2WebErrorStatus WebErrorStatus { get; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        internal CoreWebView2WebMessageReceivedEventArgs(string json)
        {
            WebMessageAsJson = json;
        }

        public string WebMessageAsJson { get; }
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        internal CoreWebView2NewWindowRequestedEventArgs(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; }

        public bool Handled { get; set; }
    }

    public class CoreWebView2
    {
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        internal CoreWebView2()
        {
        }

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        /// <summary>The scripts that run in every document before its own scripts.</summary>
        public List<string> ScriptsOnDocumentCreated { get; } = new List<string>();

        /// <summary>The JSON messages posted to the page, oldest first.</summary>
        public List<string> MessagesToPage { get; } = new List<string>();

        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;

        /// <summary>
        /// Internal here, so only this assembly can subscribe; in WebView2 this event is public.
        /// </summary>
        internal event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        public Task<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript)
        {
            // The script is only recorded and never runs; the real runtime runs it in each new
            // document.
            ScriptsOnDocumentCreated.Add(javaScript);
            return Task.FromResult(Guid.NewGuid().ToString());
        }

        public void PostWebMessageAsJson(string webMessageAsJson)
        {
            if (!Settings.IsWebMessageEnabled)
                throw new InvalidOperationException("Web messages are disabled.");
            MessagesToPage.Add(webMessageAsJson);
        }

        /// <summary>The page posts a message (window.chrome.webview.postMessage).</summary>
        public void RaiseWebMessage(string json)
        {
            if (Settings.IsWebMessageEnabled)
                WebMessageReceived?.Invoke(this, new CoreWebView2WebMessageReceivedEventArgs(json));
        }

        /// <summary>The page opens a window (window.open); true when the host handled it.</summary>
        public bool RequestNewWindow(string uri)
        {
            var args = new CoreWebView2NewWindowRequestedEventArgs(uri);
            NewWindowRequested?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>Loads the address; null when it loaded, else why not.</summary>
        internal static CoreWebView2WebErrorStatus? Load(Uri source)
        {
            if (source.IsFile)
                return File.Exists(source.LocalPath) ? (CoreWebView2WebErrorStatus?)null : CoreWebView2WebErrorStatus.ConnectionAborted;
            try
            {
                using (HttpResponseMessage response = _http.GetAsync(source).GetAwaiter().GetResult())
                    return response.IsSuccessStatusCode ? (CoreWebView2WebErrorStatus?)null : CoreWebView2WebErrorStatus.ErrorHttpInvalidServerResponse;
            }
            catch (TaskCanceledException)
            {
                return CoreWebView2WebErrorStatus.Timeout;
            }
            catch (HttpRequestException ex) when (ex.InnerException is WebException web && web.Status == WebExceptionStatus.NameResolutionFailure)
            {
                return CoreWebView2WebErrorStatus.HostNameNotResolved;
            }
            catch (HttpRequestException)
            {
                return CoreWebView2WebErrorStatus.CannotConnect;
            }
        }
    }
}
