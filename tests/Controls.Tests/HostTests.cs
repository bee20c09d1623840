using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls;
using DraneTia.CytaDor.Controls.AVInput;
using DraneTia.CytaDor.Controls.FormDrawer;
using DraneTia.CytaDor.Controls.Notification;
using DraneTia.CytaDor.Controls.Progress;
using DraneTia.CytaDor.Controls.Utility;
using Stubs.VfpHost;
using Xunit;

namespace Controls.Tests
{
    public class HostTests
    {
        /// <summary>The FoxPro host as AV sees it: one application object for the whole process.</summary>
        internal static readonly VfpApplication Host = CreateHost();

        /// <summary>
        /// Runs once, when Host is first read. The lookup function answers only for CUSTOMER and
        /// gives null for any other name.
        /// </summary>
        private static VfpApplication CreateHost()
        {
            var host = new VfpApplication();
            var customers = new LookupTable(new Dictionary<string, string> { ["ACME"] = "Acme Corp", ["BOLT"] = "Bolt & Nut" });
            host.Register("dotnet_lookup_clib", args => (string)args[0] == "CUSTOMER" ? customers : null);
            new AV().Initialize(host);
            return host;
        }

        [Fact]
        public void LookupShowsTheHostLookupOnF4AndValidatesOnLeave()
        {
            // Reading Host runs the static initializer before the Lookup is built. Without an
            // explicit static constructor it is not otherwise guaranteed to have run by now.
            GC.KeepAlive(Host);
            var lookup = new Lookup("CUSTOMER");
            var changes = new List<string>();
            lookup.ValueChanged += (s, e) => changes.Add(lookup.Value);
            Ui.InForm(lookup, () =>
            {
                // A partial value: F4 resolves "b" to BOLT and shows its description in a child
                // control.
                lookup.Value = "b";
                object[] f4 = { Message.Create(lookup.Handle, 0x0100, (IntPtr)Keys.F4, IntPtr.Zero) };
                Assert.True((bool)Ui.Call(lookup, "ProcessKeyPreview", f4));
                Assert.Equal("BOLT", lookup.Value);
                Assert.Contains(lookup.Controls.Cast<Control>(), c => c.Text == "Bolt & Nut");

                // Leaving with "acme" is accepted and corrects the case to ACME.
                lookup.Value = "acme";
                var leave = new System.ComponentModel.CancelEventArgs();
                Ui.Call(lookup, "OnValidating", leave);
                Assert.False(leave.Cancel);
                Assert.Equal("ACME", lookup.Value);

                // The same args are reused. Cancel is still false here, so a true below comes from
                // this call.
                lookup.Value = "NOBODY";
                Ui.Call(lookup, "OnValidating", leave);
                Assert.True(leave.Cancel);
            });
            // ValueChanged fires only for values found by the lookup, not for the direct
            // assignments of "b", "acme" and "NOBODY".
            Assert.Equal(new[] { "BOLT", "ACME" }, changes);
            lookup.Dispose();
        }

        [Fact]
        public void AvRejectsAnUnknownHostFunction()
        {
            GC.KeepAlive(Host);
            // The error arrives wrapped in TargetInvocationException, and its inner message names
            // no_such_udf.prg.
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => AV.ExecuteUdf("no_such_udf", "a\"b", 1.5));
            Assert.Contains("no_such_udf.prg", error.InnerException.Message);
        }

        [Fact]
        public void NotificationShowsABalloonAndPassesItsClickOn()
        {
            using (var notification = new AvNotification())
            {
                int clicks = 0;
                notification.BalloonTipClicked += (s, e) => clicks++;
                notification.ShowNotification("3 new messages");
                // The icon is private, so reading it by reflection ties the test to the field name
                // _notifyIcon.
                var icon = (NotifyIcon)typeof(AvNotification).GetField("_notifyIcon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(notification);
                Assert.Equal("3 new messages", icon.BalloonTipText);
                // The balloon click is raised on the icon itself and must reach the notification's
                // BalloonTipClicked exactly once.
                Ui.Call(icon, "OnBalloonTipClicked", EventArgs.Empty);
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void DashboardLaysOutGroupsWithTheirContent()
        {
            var dashboard = new DraneTia.CytaDor.Controls.Dashboard.Dashboard();
            Ui.InForm(dashboard, () =>
            {
                // Each group panel sits in its own container on the dashboard, and the second is
                // placed right of the first. A null subtitle is allowed.
                Panel sales = dashboard.AddGroup("Sales", "This month", 250, 200);
                Panel stock = dashboard.AddGroup("Stock", null, 250, 200);
                dashboard.AddControl(sales, new Label { Text = "1.234" });
                // Two controls, one container per group; the Label added to sales lands inside
                // that group's panel.
                Assert.Equal(2, dashboard.Controls.Count);
                Assert.True(stock.Parent.Left > sales.Parent.Left);
                Assert.Equal("1.234", sales.Controls[0].Text);
                Assert.Throws<ArgumentNullException>(() => dashboard.AddControl(null, new Label()));
            }, 700, 400);
        }

        [Fact]
        public void DashboardLeavesTabToFocusNavigation()
        {
            var dashboard = new DraneTia.CytaDor.Controls.Dashboard.Dashboard();
            // Shift+Tab stays a focus key, while arrows are taken as input.
            var tab = new PreviewKeyDownEventArgs(Keys.Tab | Keys.Shift);
            var down = new PreviewKeyDownEventArgs(Keys.Down);
            Ui.Call(dashboard, "OnPreviewKeyDown", tab);
            Ui.Call(dashboard, "OnPreviewKeyDown", down);
            Assert.False(tab.IsInputKey);
            Assert.True(down.IsInputKey);
            dashboard.Dispose();
        }

        [Fact]
        public void LookupLaidOutBeforeItsFormIsShownKeepsItsDescription()
        {
            using (var form = new Form())
            {
                var lookup = new Lookup();
                form.Controls.Add(lookup);
                // The layout runs before the form is ever shown. With an input of 150 the lookup
                // is 300 wide and keeps its description.
                lookup.InputWidth = 150;
                Assert.True(lookup.DescriptionVisible);
                Assert.Equal(300, lookup.Width);
                Assert.Equal(175, lookup.Controls[2].Left);   // textbox 150, 1, button 23, 1
            }
        }

        [Fact]
        public void ProgressWindowShowsProgressAtItsWidth()
        {
            // ProgressBarStarter parents this form into the host's window through user32 (Windows
            // only); the form itself runs here.
            using (var form = new FormProgressBar())
            {
                form.Show();
                // A progress width of 136 gives a bar 130 wide.
                form.ProgressWidth = 136;
                form.ProgressValue = 40;
                // Pending messages are processed before the values are read.
                Application.DoEvents();
                Assert.Equal(40, form.ProgressValue);
                Assert.Equal(130, form.Controls[0].Width);
            }
        }

        [Fact]
        public void FormCanvasWritesThePng()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var canvas = new FormCanvas(100, 100, "White"))
            {
                // With y scaled by 0.9, the rectangle's rows 10 to 30 become 9 to 27, so (20, 18)
                // is inside it. (90, 10) is clear of all three drawings.
                canvas.FillRectangles(new ArrayList { new RectangleInfo { Left = 10, Top = 10, Width = 20, Height = 20 } }, 0x0000FF);
                canvas.DrawLines(new ArrayList { new LineInfo { Left1 = 0, Top1 = 50, Left2 = 100, Top2 = 50 } }, 0x00FF00, 2);
                canvas.DrawStrings(new ArrayList { new TextInfo { Label = "Total", Left = 40, Top = 70 } }, "Arial", 12, 0);
                canvas.WritePng(file);
            }
            using (var png = new Bitmap(file))
            {
                Assert.Equal(Color.Blue.ToArgb(), png.GetPixel(20, 18).ToArgb());   // y scaled by 0.9
                Assert.Equal(Color.White.ToArgb(), png.GetPixel(90, 10).ToArgb());
            }
            File.Delete(file);
        }

        [Fact]
        public void OwnerDrawImageHelperReturnsPngBytesAndNeedsANewBitmap()
        {
            using (var helper = new OwnerDrawImageHelper())
            {
                // Before NewBitmap there is nothing to return, so it throws with a message.
                var error = Assert.Throws<InvalidOperationException>(() => helper.GetPictureVal());
                Assert.False(string.IsNullOrEmpty(error.Message));

                helper.NewBitmap(40, 20);
                helper.FillRectangle(0, 0, 40, 20, 0x0000FF, 255);   // BGR: red
                helper.DrawString("OK", "Arial", 8, FontStyle.Bold, 0, 0, 0, 40, 20, StringAlignment.Center);
                // The bytes are a PNG, and (1, 1) is fill, away from the centred text.
                var bytes = (byte[])helper.GetPictureVal();
                using (var png = new Bitmap(new MemoryStream(bytes)))
                    Assert.Equal(Color.Red.ToArgb(), png.GetPixel(1, 1).ToArgb());
            }
        }
    }
}
