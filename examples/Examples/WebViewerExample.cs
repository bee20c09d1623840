using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DraneTia.CytaDor;
using Stubs.HostWindow;

namespace Examples
{
    /// <summary>
    /// 002: plays the desktop host of the web viewer: creates the viewer through TypeActivator,
    /// parented to the host's window (the stand-in), gives it its error page, then a page and a
    /// missing page, and prints the host messages the viewer sends (1128: navigation completed,
    /// the address in the viewer's title and its length in wParam) and the title after each.
    /// </summary>
    internal static class WebViewerExample
    {
        public static int Run(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: webviewer PAGE MISSING-PAGE ERROR-PAGE");
                return 2;
            }
            using (var host = new HostWindow())
            {
                host.Show();
                TypeActivator.LoadAssembly("DraneTia.CytaDor.WebViewer.dll", new[] { AppDomain.CurrentDomain.BaseDirectory });
                var viewer = (ControlProxy)TypeActivator.CreateInstance("DraneTia.CytaDor.WebViewer.WebViewer",
                    host.Handle.ToInt32(), Path.Combine(Path.GetTempPath(), "webviewer-example"), false);
                viewer.Set("ErrorFile", new Uri(Path.GetFullPath(args[2])));
                viewer.Invoke("Show");
                foreach (string page in args.Take(2))
                {
                    int seen = host.Received.Count;
                    viewer.Set("Source", new Uri(Path.GetFullPath(page)));
                    for (int i = 0; i < 20; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Console.WriteLine(page + ":");
                    foreach (var message in host.Received.Skip(seen))
                        Console.WriteLine("  host message " + message.Msg + ", wParam " + message.WParam);
                    Console.WriteLine("  viewer title: " + viewer.Text);
                }
                ((Control)viewer.Target).Dispose();
            }
            return 0;
        }
    }
}
