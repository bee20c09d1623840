using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Navigation;
using Xunit;

namespace Controls.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void ModernTabStripSyncsKeepsTheActiveTabAndReportsClicks()
        {
            var strip = new ModernTabStrip();
            var clicked = new List<int>();
            strip.TabClicked += (s, e) => clicked.Add(e.PageOrder);
            Ui.InForm(strip, () =>
            {
                strip.SyncTabs("1\u0001Invoices\u00022\u0001Orders\u00023\u0001Locked\u00010");
                strip.ActivePageOrder = 2;
                // This sync drops pages 1 and 3 and adds 4. Page 2 survives, so it stays active.
                strip.SyncTabs("2\u0001Orders\u00024\u0001Stock");
                Assert.Equal(2, strip.ActivePageOrder);
                Assert.True(strip.HasTab(4) && !strip.HasTab(1));

                // After the sync the first tab is Orders, page 2. The click at 590 hits no tab and
                // raises nothing, so only 2 is recorded.
                Ui.Click(strip, 12, 14);              // first tab: Orders
                Ui.Click(strip, 590, 14);             // past the last tab
                strip.ActivePageOrder = 99;           // unknown page: nothing active
                Assert.Equal(-1, strip.ActivePageOrder);
            });
            Assert.Equal(new[] { 2 }, clicked);
        }

        [Fact]
        public void ModernTabStripSlidesTheUnderlineFromTheOldTabToTheNewOne()
        {
            var strip = new ModernTabStrip();
            Func<int[]> underline = () =>
            {
                using (var bitmap = new Bitmap(strip.Width, strip.Height))
                {
                    strip.DrawToBitmap(bitmap, new Rectangle(0, 0, strip.Width, strip.Height));
                    // The underline is read from the bottom row as the columns painted in exactly
                    // the accent colour.
                    return Enumerable.Range(0, strip.Width).Where(x => bitmap.GetPixel(x, strip.Height - 1).ToArgb() == NavigationColors.AccentColor.ToArgb()).ToArray();
                }
            };
            Ui.InForm(strip, () =>
            {
                strip.SyncTabs("1\u0001Invoices\u00022\u0001Orders\u00023\u0001Stock");
                strip.ActivePageOrder = 3;
                int[] third = underline();
                strip.ActivePageOrder = 1;
                // Right after switching, the underline is still under page 3.
                Assert.Equal(third, underline());     // the slide starts under the old tab
                // Messages are pumped for 500 ms so the slide can finish. After that, the whole
                // underline lies left of where it started.
                DateTime end = DateTime.UtcNow.AddMilliseconds(500);
                while (DateTime.UtcNow < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                int[] first = underline();
                Assert.NotEmpty(first);
                Assert.True(first.Last() < third.First());
            });
        }

        [Fact]
        public void TabBarAddsActivatesReordersAndCloses()
        {
            var bar = new TabBar();
            var events = new List<string>();
            bar.TabClicked += (s, e) => events.Add("clicked " + e.PageOrder);
            bar.TabClosed += (s, e) => events.Add("closed " + e.PageOrder);
            Ui.InForm(bar, () =>
            {
                Tab first = bar.AddTab("Invoices", 10);
                Tab second = bar.AddTab("Orders", 20);
                // Name is set in lower case and found below with "INV", so lookup by name ignores
                // case.
                first.Name = "inv";
                first.Deactivated += (s, e) => events.Add("deactivated 10");
                // ActivateTab raises no TabClicked; only the click below does, after first is
                // deactivated.
                bar.ActivateTab(first);

                Ui.Click(second);
                Assert.Equal(20, bar.ActivePageOrder);
                Assert.False(first.Active);
                Assert.Same(first, bar.FindTabByName("INV"));
                Assert.True(second.Left > first.Left);

                // Position 0 moves second to the front of Tabs and of the layout.
                bar.SetTabPosition(second, 0);
                Assert.Same(second, bar.Tabs[0]);
                Assert.Equal(0, second.Position);
                Assert.True(second.Left < first.Left);

                // The close button is found by its type name, which must stay HoverImageButton.
                Control closeButton = second.Controls.Cast<Control>().First(c => c.GetType().Name == "HoverImageButton");
                // Closing the active tab leaves no tab active.
                Ui.Click(closeButton);
                Assert.Equal(1, bar.TabCount);
                Assert.Equal(-1, bar.ActivePageOrder);
            });
            Assert.Equal(new[] { "deactivated 10", "clicked 20", "closed 20" }, events);
        }

        [Fact]
        public void TabBarScrollsTabsThatDoNotFit()
        {
            // Undocked and 300 wide, six tabs do not fit, so the scroll buttons show.
            var bar = new TabBar { Dock = DockStyle.None, Width = 300 };
            Ui.InForm(bar, () =>
            {
                bar.SyncTabs(string.Join("\u0002", Enumerable.Range(1, 6).Select(i => i + "\u0001Customer " + i)));
                Assert.Equal(6, bar.TabCount);
                Control[] buttons = bar.Controls.Cast<Control>().Where(c => !(c is Tab)).OrderBy(c => c.Left).ToArray(); // previous, next
                Assert.All(buttons, b => Assert.True(b.Visible));
                Assert.True(bar.Tabs[0].Visible);

                // One step scrolls the first tab out and puts the second at the left padding.
                Ui.Click(buttons[1]);                 // next
                Assert.False(bar.Tabs[0].Visible);
                Assert.Equal(Tab.TabLeftPadding, bar.Tabs[1].Left);

                bar.ActivePageOrder = 1;              // scrolls the active tab back into view
                Assert.True(bar.Tabs[0].Visible);

                bar.CloseTabs();
                Assert.Equal(0, bar.TabCount);
                // With no tabs left, the scroll buttons hide.
                Assert.All(buttons, b => Assert.False(b.Visible));
            });
        }

        [Fact]
        public void DockedFormTitleBarRaisesItsButtonEventsAndFollowsOrientation()
        {
            var bar = new DockedFormTitleBar { Text = "Customer 1001", Active = true };
            var events = new List<string>();
            bar.CloseClick += (s, e) => events.Add("close");
            bar.MaxMinClick += (s, e) => events.Add("maxmin");
            bar.DockOrientationClick += (s, e) => events.Add("dock");
            bar.ZoomInClick += (s, e) => events.Add("zoom");
            bar.StepBackClick += (s, e) => events.Add("back");
            Ui.InForm(bar, () =>
            {
                Control[] buttons = bar.Controls.Cast<Control>().ToArray(); // close, max/min, dock, zoom, step back
                // Horizontal: close sits right of max/min on the same row.
                Assert.True(buttons[0].Left > buttons[1].Left && buttons[0].Top == buttons[1].Top);
                foreach (Control button in buttons)
                    Ui.Click(button);

                // Vertical stacks the buttons in one column, with close on top.
                bar.Orientation = Orientation.Vertical;
                Assert.Equal(buttons[0].Left, buttons[1].Left);
                Assert.True(buttons[1].Top > buttons[0].Top);
            });
            Assert.Equal(new[] { "close", "maxmin", "dock", "zoom", "back" }, events);
        }

        [Fact]
        public void NavigationPaneTitleBarPinsAndHidesThePinWhenVertical()
        {
            var bar = new NavigationPaneTitleBar { Text = "Navigation" };
            int pinClicks = 0;
            bar.PinButtonClick += (s, e) => pinClicks++;
            Ui.InForm(bar, () =>
            {
                Control pin = bar.Controls[0];
                Ui.Click(pin);
                // Setting Pinned raises no PinButtonClick; only the click does.
                bar.Pinned = true;
                Assert.True(pin.Visible);
                bar.Orientation = Orientation.Vertical;
                // The pin shows only while horizontal.
                Assert.False(pin.Visible);
            });
            Assert.Equal(1, pinClicks);
        }

        [Fact]
        public void TitleBarPaintsItsGradientAndCaption()
        {
            var bar = new TitleBar { Text = "Advice", Width = 200, Height = 20, Active = true };
            int changes = 0;
            bar.OrientationChanged += (s, e) => changes++;
            using (var bitmap = new Bitmap(200, 20))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var args = new PaintEventArgs(graphics, new Rectangle(0, 0, 200, 20)))
            {
                // Background and caption are painted straight onto the bitmap with no window. The
                // gradient's start colour lands at the right edge.
                Ui.Call(bar, "OnPaintBackground", args);
                Ui.Call(bar, "OnPaint", args);
                Assert.Equal(NavigationColors.TitleBarGradientStart.ToArgb(), bitmap.GetPixel(199, 0).ToArgb());
                bool captionDrawn = false;
                // The caption counts as drawn when any pixel in the first 60 columns differs from
                // the right-edge pixel of the same row.
                for (int x = 0; x < 60 && !captionDrawn; x++)
                    for (int y = 0; y < 20 && !captionDrawn; y++)
                        captionDrawn = bitmap.GetPixel(x, y) != bitmap.GetPixel(199, y);
                Assert.True(captionDrawn);
            }
            bar.Orientation = Orientation.Vertical;
            // Setting the same orientation twice raises OrientationChanged only once.
            bar.Orientation = Orientation.Vertical;
            Assert.Equal(1, changes);
        }

        [Fact]
        public void ColorManagerFollowsAThemeChangeAndWindowsButtonsKeepTheirColours()
        {
            // Colours are compared as BGR ints with red in the low byte: pure red is 0xFF, pure
            // blue 0xFF0000.
            Func<Color, int> bgr = c => c.R + c.G * 0x100 + c.B * 0x10000;
            var manager = new ColorManager((int)NavigationTheme.LightMode);
            try
            {
                int light = manager.GetColor("navigation", "Button");
                // Theme is static, and a manager built for LightMode still follows the change.
                ColorManager.Theme = NavigationTheme.DarkMode;
                int dark = manager.GetColor("navigation", "Button");
                Assert.NotEqual(light, dark);
                Assert.Equal(bgr(NavigationColors.Button), dark);

                ColorManager.Theme = NavigationTheme.WindowsColor;
                // The WindowsColor theme gives system colours for button background and text.
                Assert.Equal(bgr(SystemColors.Control), manager.GetColor("navigation", "Button"));
                Assert.Equal(bgr(SystemColors.ControlText), manager.GetColor("navigation", "ButtonForeColor"));
            }
            finally
            {
                // Theme is shared by the whole process, so it is put back even when an assert
                // fails.
                ColorManager.Theme = NavigationTheme.LightMode;
            }
        }

        [Fact]
        public void ColorManagerGivesThemeColoursAsBgrAndLineTakesColours()
        {
            var manager = new ColorManager(0, "FF8000", 1);
            int accent = manager.GetColor("navigation", "AccentColor");
            Color expected = NavigationColors.AccentColor;
            Assert.Equal(expected.R + expected.G * 0x100 + expected.B * 0x10000, accent);
            // An empty colour name is rejected.
            Assert.Throws<ArgumentException>(() => manager.GetColor("navigation", ""));

            var line = new Line { Width = 20, Height = 20 };
            line.SetColor(255, 0, 0);
            using (var bitmap = new Bitmap(20, 20))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var args = new PaintEventArgs(graphics, new Rectangle(0, 0, 20, 20)))
            {
                Ui.Call(line, "OnPaintBackground", args);
                // Passes if any pixel on the diagonal is red.
                Assert.Contains(Enumerable.Range(0, 20).Select(i => bitmap.GetPixel(i, i).ToArgb()), argb => argb == Color.Red.ToArgb());
            }
        }
    }
}
