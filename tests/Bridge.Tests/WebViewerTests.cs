using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DraneTia.CytaDor.WebViewer;
using Microsoft.Web.WebView2.WinForms;
using Stubs.HostWindow;
using Xunit;

namespace Bridge.Tests
{
    public class WebViewerTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temp folder, so the pages and the browser profile are
        /// never shared between tests.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "webviewer-" + Guid.NewGuid().ToString("N"));
        private readonly HostWindow _host = new HostWindow();
        private readonly WebViewer _viewer;

        public WebViewerTests()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, "page.html"), "<p>page</p>");
            File.WriteAllText(Path.Combine(_folder, "error.html"), "<p>error</p>");
            _host.Show();
            // The viewer is a child of the host window's handle; the host records what the viewer
            // sends it, which Reported reads back.
            _viewer = new WebViewer(_host.Handle.ToInt32(), Path.Combine(_folder, "profile"), dummyMode: false)
            {
                ErrorFile = new Uri(Path.Combine(_folder, "error.html")),
            };
            _viewer.Show();
            // Lets the messages queued by Show be handled before any test asserts.
            Pump();
        }

        public void Dispose()
        {
            // A click sets the static keyboard hook, so it is cleared first or it would carry into
            // the next test.
            InterceptKeys.UnHook();
            _viewer.Dispose();
            _host.Dispose();
            // Recursive, because the browser profile folder lives inside.
            Directory.Delete(_folder, true);
        }

        private WebView2 Browser => _viewer.Controls.OfType<WebView2>().Single();

        /// <summary>
        /// Five rounds of DoEvents with 10 ms sleeps, at least 50 ms, so navigation events and
        /// posted messages reach their handlers.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private int[] Reported(int msg) => _host.Received.Where(r => r.Msg == msg).Select(r => r.WParam).ToArray();

        private void HostSends(int msg, int wParam) => User32.SendMessage(_viewer.Handle.ToInt32(), msg, wParam, 0);

        [Fact]
        public void NavigatesReportsToTheParentAndShowsTheErrorPageOnFailure()
        {
            Assert.Contains(Browser.CoreWebView2.ScriptsOnDocumentCreated, s => s.Contains("postMessage") && s.Contains("'click'"));
            Assert.False(Browser.CoreWebView2.Settings.AreDefaultContextMenusEnabled);

            var page = new Uri(Path.Combine(_folder, "page.html"));
            _viewer.Source = page;
            Pump();
            Assert.Equal(page.ToString(), _viewer.Text);
            // One report per navigation, with the address's length as wParam.
            Assert.Equal(new[] { page.ToString().Length }, Reported(1128));

            _viewer.Source = new Uri(Path.Combine(_folder, "missing.html"));
            Pump();
            Assert.Equal(_viewer.ErrorFile, _viewer.Source);
            Assert.Equal(_viewer.ErrorFile.ToString(), _viewer.Text);
            // The failed navigation adds two more reports (1 to 3), and the viewer ends on
            // ErrorFile.
            Assert.Equal(3, Reported(1128).Length);

            HostSends(1331, 0);   // reload
            Pump();
            Assert.Equal(4, Reported(1128).Length);
        }

        [Fact]
        public void PassesPageClicksAndNewWindowsToTheParent()
        {
            Browser.CoreWebView2.RaiseWebMessage("{\"Key\":\"click\",\"Value\":\"save\"}");
            // A 'click' message from the page is passed on to the host and sets the keyboard hook.
            Assert.Single(Reported(1129));
            Assert.True(InterceptKeys.Hooked);
            // Any other key is dropped, so the count stays at one.
            Browser.CoreWebView2.RaiseWebMessage("{\"Key\":\"scroll\",\"Value\":\"\"}");
            Assert.Single(Reported(1129));

            // The new window is handled by the viewer: its address becomes Text and its length is
            // reported.
            Assert.True(Browser.CoreWebView2.RequestNewWindow("https://example.test/report?id=7"));
            Assert.Equal("https://example.test/report?id=7", _viewer.Text);
            Assert.Equal(new[] { _viewer.Text.Length }, Reported(1131));
        }

        [Fact]
        public void FollowsTheHostsMessages()
        {
            using (var newParent = new HostWindow())
            {
                newParent.Show();
                HostSends(1325, newParent.Handle.ToInt32());   // new parent
                Assert.Equal(newParent.Handle.ToInt32(), _viewer.ParentHandle);
                // After reparenting, the new parent gets message 1124 twice, each carrying the
                // viewer's handle.
                Assert.Equal(new[] { _viewer.Handle.ToInt32(), _viewer.Handle.ToInt32() }, newParent.Received.Where(r => r.Msg == 1124).Select(r => r.WParam));
                Assert.True(InterceptKeys.Hooked);
                Assert.Equal(newParent.Handle.ToInt32(), InterceptKeys.ParentHandle);

                HostSends(1326, 0);   // unhook
                Assert.False(InterceptKeys.Hooked);

                string json = Path.Combine(_folder, "data.json");
                File.WriteAllText(json, "{\"customer\":\"ACME\"}");
                _viewer.Text = json;
                // wParam is the length of Text, which holds the file path; the file's content goes
                // to the page and the file is then deleted.
                HostSends(1332, json.Length);   // post the file to the page
                Assert.Equal(new[] { "{\"customer\":\"ACME\"}" }, Browser.CoreWebView2.MessagesToPage);
                Assert.False(File.Exists(json));

                HostSends(1329, 0);   // capture
                // The capture is only visible through the private _picture property.
                Assert.NotNull(typeof(WebViewer).GetProperty("_picture", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_viewer));
                HostSends(1330, 0);   // show the capture in the image viewer
                // Up to 200 Pump rounds, at least 10 s, until the image form reports its handle.
                for (int i = 0; i < 200 && !newParent.Received.Any(r => r.Msg == 1130); i++)
                    Pump();
                int imageForm = newParent.Received.Single(r => r.Msg == 1130).WParam;
                // The image form is closed so it does not outlive the test.
                User32.SendMessage(imageForm, (int)Win32.WM_CLOSE, 0, 0);
                Pump();
            }
        }

        [Fact]
        public void TakesTheFocusAwayFromTheBrowser()
        {
            Browser.Focus();
            _viewer.LoseFocus();
            // LoseFocus moves the focus from the browser to a Button of the viewer.
            Assert.IsType<Button>(_viewer.ActiveControl);
        }
    }
}
