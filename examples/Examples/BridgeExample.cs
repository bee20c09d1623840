using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DraneTia.CytaDor;

namespace Examples
{
    /// <summary>
    /// 001: plays the desktop host on the COM bridge: loads the 006 controls library by path
    /// through TypeActivator, creates a tab bar through ControlProxy, adds tabs, binds the tab
    /// click to a script method and shows the bar in a window. After a second it clicks the last
    /// tab, as a user would.
    /// </summary>
    internal static class BridgeExample
    {
        /// <summary>The host's script object; the bridge calls its methods by name.</summary>
        public sealed class Script
        {
            public void On_Tab_Clicked(object sender, object args)
            {
                Console.WriteLine("script: tab clicked, page order " + ((ControlProxy)args).Get("PageOrder"));
            }
        }

        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: bridge CAPTION... [--library PATH] [--seconds N]");
                return 2;
            }
            string library = "DraneTia.CytaDor.Controls.dll";
            int seconds = 5;
            var captions = new System.Collections.Generic.List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--library") library = args[++i];
                else if (args[i] == "--seconds") seconds = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else captions.Add(args[i]);
            }

            TypeActivator.LoadAssembly(library, new[] { AppDomain.CurrentDomain.BaseDirectory });
            var bar = (ControlProxy)TypeActivator.CreateInstance("DraneTia.CytaDor.Controls.Navigation.TabBar");
            bar.PreviousToolTipText = "Previous";
            bar.NextToolTipText = "Next";
            ControlProxy last = null;
            for (int i = 0; i < captions.Count; i++)
                last = (ControlProxy)bar.AddTab(captions[i], (double)i);   // the host's numbers are doubles
            bar.ActivePageOrder = 0;
            new EventBinder(bar, "TabClicked", new Script(), "on_tab_clicked");
            Console.WriteLine("bridge " + new ComLibInformation().Version + ": " + bar.TypeName + " with " + bar.TabCount + " tabs, active " + bar.ActivePageOrder);

            var form = new Form { Text = "Host", Width = 700, Height = 200 };
            form.Controls.Add((Control)bar.Target);
            var click = new Timer { Interval = 1000 };
            click.Tick += (s, e) =>
            {
                click.Stop();
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(last.Target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Console.WriteLine("active page order now " + bar.ActivePageOrder);
            };
            var close = new Timer { Interval = seconds * 1000 };
            close.Tick += (s, e) => form.Close();
            click.Start();
            close.Start();
            Application.Run(form);
            return 0;
        }
    }
}
