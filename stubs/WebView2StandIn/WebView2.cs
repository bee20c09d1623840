// Stand-in for the WebView2 WinForms control (Microsoft.Web.WebView2.WinForms) that 002's viewer
// hosts: the browser runtime is a Windows-only host these machines lack. A plain control that
// navigates through the CoreWebView2 stand-in and raises the control's events on the UI thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
    }

    public class WebView2 : Control, ISupportInitialize
    {
        private Uri _source;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor { get; set; } = Color.White;

        public double ZoomFactor { get; set; } = 1;

        /// <summary>The address shown; setting it navigates once the browser is initialized.</summary>
        public Uri Source
        {
            get { return _source; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                _source = value;
                if (CoreWebView2 != null)
                    Navigate();
            }
        }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2.WebMessageReceived += (s, e) => WebMessageReceived?.Invoke(this, e);
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(null));
                if (_source != null)
                    Navigate();
            }
            return Task.CompletedTask;
        }

        public void Reload()
        {
            if (CoreWebView2 != null && _source != null)
                Navigate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Loads the source; like the browser, after the caller's code has returned (once the window exists).</summary>
        private void Navigate()
        {
            if (IsHandleCreated)
                BeginInvoke(new Action(Load));
            else
                Load();
        }

        private void Load()
        {
            CoreWebView2WebErrorStatus? error = CoreWebView2.Load(_source);
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(error));
        }
    }
}
