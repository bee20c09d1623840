using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DraneTia.CytaDor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bridge.Tests
{
    /// <summary>The host's script object whose methods the bridge calls for events.</summary>
    public sealed class ScriptHandler
    {
        public readonly ArrayList Calls = new ArrayList();

        public void On_Tab_Clicked(object sender, object args)
        {
            Calls.Add(((ControlProxy)sender).TypeName + " " + ((ControlProxy)args).Get("PageOrder"));
        }
    }

    public class BridgeTests
    {
        /// <summary>The trace goes here; the variable must be set before the bridge starts.</summary>
        private static readonly string TraceDirectory = StartBridge();

        private static readonly string ControlsDll = typeof(DraneTia.CytaDor.Controls.Navigation.TabBar).Assembly.Location;

        private static string StartBridge()
        {
            string directory = Path.Combine(Path.GetTempPath(), "bridge-trace-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            Environment.SetEnvironmentVariable("CYTADOR_BRIDGE_TRACE", directory);
            return directory;
        }

        [Fact]
        public void LoadsLibrariesByPathAndByNameAndExplainsABadImage()
        {
            // Reading the field runs the static initializer, and so sets the trace variable,
            // before the first bridge call. The class has no static constructor, so creating a
            // test instance alone does not guarantee this.
            Assert.NotNull(TraceDirectory);
            // The first call loads by file name plus a list of folders to search. The second loads
            // by full display name with no folders.
            TypeActivator.LoadAssembly(Path.GetFileName(ControlsDll), new[] { Path.GetDirectoryName(ControlsDll) });
            TypeActivator.LoadAssembly("System.Xml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", null);
            // The lower-case name must still find the type.
            Assert.Equal("System.Xml.XmlDocument", TypeActivator.CreateInstance("system.xml.xmldocument").GetType().FullName);

            string bad = Path.Combine(Path.GetTempPath(), "NotAnAssembly.dll");
            // The file starts like an executable but is no assembly, so loading it must fail with
            // BadImageFormatException.
            File.WriteAllText(bad, "MZ this is no assembly");
            var error = Assert.Throws<BadImageFormatException>(() => TypeActivator.LoadAssembly(bad, null));
            Assert.StartsWith("The .NET runtime refuses the assembly '" + bad + "'.", error.Message);
            File.Delete(bad);

            Assert.Throws<TypeLoadException>(() => TypeActivator.CreateInstance("No.Such.Type"));
            // The trace must hold one entry from each step above: the load, the rejected file, and
            // the failed type lookup.
            string trace = File.ReadAllText(Path.Combine(TraceDirectory, "cytador-bridge.log"));
            Assert.Contains("LoadAssembly: 'DraneTia.CytaDor.Controls.dll' loaded from", trace);
            Assert.Contains("REJECTED", trace);
            Assert.Contains("GetType MISS", trace);
        }

        [Fact]
        public void CreatesObjectsWithCoercedArgumentsAndWrapsControls()
        {
            TypeActivator.LoadAssembly(ControlsDll, null);
            // The host passes numbers as doubles; DashPanel takes ints.
            var panel = Assert.IsType<ControlProxy>(TypeActivator.CreateInstance("DraneTia.CytaDor.Controls.Dashboard.DashPanel", new ArrayList { "Sales", "tip", 300.0, 200.0 }));
            Assert.Equal(300, panel.Width);
            Assert.Equal(200, panel.Height);

            // A type that is not a control comes back as itself, not wrapped in a ControlProxy.
            object attachment = TypeActivator.CreateInstance("DraneTia.CytaDor.Controls.Mail.MessageAttachment", "a.pdf", "application/pdf");
            Assert.IsType<DraneTia.CytaDor.Controls.Mail.MessageAttachment>(attachment);

            // Assert.Throws matches the exact type, so the constructor's ArgumentException must
            // come back wrapped in a plain Exception.
            var failure = Assert.Throws<Exception>(() => TypeActivator.CreateInstance("DraneTia.CytaDor.Controls.FormDrawer.FormCanvas", 0.0, 0.0, "White"));
            Assert.StartsWith("Constructor of 'DraneTia.CytaDor.Controls.FormDrawer.FormCanvas' failed: ArgumentException:", failure.Message);
        }

        [Fact]
        public void DrivesTheTabBarLateBoundAndBindsItsClickEvent()
        {
            TypeActivator.LoadAssembly(ControlsDll, null);
            var bar = (ControlProxy)TypeActivator.CreateInstance("DraneTia.CytaDor.Controls.Navigation.TabBar");
            var handler = new ScriptHandler();
            using (var form = new Form { Width = 600, Height = 200 })
            {
                // Showing the form creates the window handles before any tab is added.
                form.Controls.Add((Control)bar.Target);
                form.Show();
                var invoices = (ControlProxy)bar.AddTab("Invoices", 1.0);
                var orders = (ControlProxy)bar.AddTab("Orders", 2);
                // A third tab with no arguments; Item(2) removes it again, which leaves two.
                bar.Invoke("AddTab");
                orders.Name = "orders";
                bar.ActivateTab(invoices);
                bar.SetTabPosition(orders, 0);
                bar.PreviousToolTipText = "Previous";
                bar.ShowCloseButton = false;
                bar.RemoveTab(((ControlProxy)bar.Tabs).Item(2));

                Assert.Equal(1, bar.ActivePageOrder);
                Assert.Equal(2, bar.TabCount);
                Assert.Equal(2, ((ControlProxy)bar.Tabs).Count);
                Assert.Equal("Orders", ((ControlProxy)((ControlProxy)bar.Tabs).Item(0)).Caption);
                // The name was set as "orders", so this lookup must ignore case.
                Assert.Equal(2, ((ControlProxy)bar.FindTabByName("ORDERS")).PageOrder);
                Assert.Equal("Previous", bar.PreviousToolTipText);
                Assert.False(bar.ShowCloseButton);
                // An index out of range gives null, not an exception.
                Assert.Null(((ControlProxy)bar.Tabs).Item(9));
                Assert.Equal(0, bar.Orientation);   // no such member: the default

                // The handler name differs from On_Tab_Clicked only in case, so binding must match
                // methods regardless of case.
                new EventBinder(bar, "TabClicked", handler, "on_tab_clicked");
                Click(orders);
                Assert.Equal(2, bar.ActivePageOrder);
                new EventUnbinder(bar, "TabClicked");
                // Unbound, so this click must add nothing to handler.Calls (checked after the form
                // closes).
                Click(invoices);

                bar.SyncTabs("5\u0001Stock");
                // SyncTabs replaces the tabs rather than adding to them.
                Assert.Equal(1, bar.TabCount);
                bar.CloseTabs();
                Assert.Equal(0, bar.TabCount);
            }
            Assert.Equal(new[] { "DraneTia.CytaDor.Controls.Navigation.TabBar 2" }, handler.Calls.Cast<string>());
            // An unknown event name must throw even after the form is disposed.
            Assert.Throws<ArgumentException>(() => new EventBinder(bar, "NoSuchEvent", handler, "x"));
        }

        [Fact]
        public void ReadsItemsOfACollectionWithSeveralIndexersAndANumberTag()
        {
            using (var form = new Form())
            {
                // ControlCollection has an int and a string indexer
                form.Controls.Add(new Button { Name = "ok", Tag = 5 });
                var button = Assert.IsType<ControlProxy>(new ControlProxy(form.Controls).Item(0));
                Assert.Equal("ok", button.Name);
                // The int Tag is read back as a string.
                Assert.Equal("5", button.Tag);
            }
        }

        private static void Click(ControlProxy tab)
        {
            // OnMouseClick is protected, so reflection raises the click without real mouse input.
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tab.Target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        [Fact]
        public void ReportsTheLibraryInformation()
        {
            var information = new ComLibInformation();
            // CodeBase is a file URL, with forward slashes.
            Assert.EndsWith("/DraneTia.CytaDor.dll", information.CodeBase);
            Assert.StartsWith("file://", information.CodeBase);
            Assert.Equal(typeof(ComLibInformation).Assembly.GetName().Version.ToString(), information.Version);
            Assert.Equal(Path.GetFullPath("."), information.CurrentDirectory);
            Assert.False(information.GlobalAssemblyCache);
        }
    }
}
