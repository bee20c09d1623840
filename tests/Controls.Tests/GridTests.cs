using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DraneTia.CytaDor.Controls;
using DraneTia.CytaDor.Controls.Drawers;
using DraneTia.CytaDor.Controls.Utility;
using Castle.DynamicProxy;
using Xunit;

namespace Controls.Tests
{
    public class GridTests
    {
        /// <summary>
        /// A managed grid in place of the ExGrid control (cell values, cell data with the format
        /// tags, owner-draw handlers). The interop interfaces are embedded types that only the
        /// library can name, so the grid answers them through proxies.
        /// </summary>
        private sealed class ManagedGrid : IInterceptor
        {
            /// <summary>
            /// One generator serves every proxy, so the proxy type built for each interface is
            /// cached and reused.
            /// </summary>
            private static readonly ProxyGenerator Generator = new ProxyGenerator();
            public readonly Dictionary<string, object> Cells = new Dictionary<string, object>();
            public readonly List<object> Columns = new List<object>();
            public readonly object Grid;

            public ManagedGrid()
            {
                Grid = Proxy("Grid", this);
            }

            public static object Proxy(string interfaceName, IInterceptor interceptor)
            {
                // The interface type is looked up by name in the library's assembly, because it
                // cannot be named here. A proxy without target sends every member to the
                // interceptor, and a member it does not answer leaves the return value unset.
                return Generator.CreateInterfaceProxyWithoutTarget(typeof(ExGridOwnerDrawHandler).Assembly.GetType("EXGRIDLib." + interfaceName), interceptor);
            }

            public void AddColumn(string formatLevel, int alignment)
            {
                // Every column member except FormatLevel answers with the alignment. Enum.ToObject
                // builds the value because the enum type also exists only in that assembly.
                Columns.Add(Proxy("Column", new Answer(m => m == "get_FormatLevel" ? (object)formatLevel : Enum.ToObject(typeof(ExGridOwnerDrawHandler).Assembly.GetType("EXGRIDLib.AlignmentEnum"), alignment))));
            }

            public void Intercept(IInvocation invocation)
            {
                object[] a = invocation.Arguments;
                switch (invocation.Method.Name)
                {
                    case "get_Columns":
                        // Count and the indexer read the live Columns list, and any other member
                        // of the collection returns null. A new proxy is built on every get.
                        invocation.ReturnValue = Proxy("Columns", new Answer(m => m == "get_Count" ? (object)Columns.Count : null, args => Columns[(int)args[0]]));
                        break;
                    case "get_Items":
                        // Items is answered by this same interceptor, so the cell getters and
                        // setters below share Cells with the test.
                        invocation.ReturnValue = Proxy("IItems", this);
                        break;
                    case "get_ForeColor":
                    case "get_SelForeColor":
                        invocation.ReturnValue = 0u;
                        break;
                    case "get_BackColor":
                        invocation.ReturnValue = 0xFFFFFFu;
                        break;
                    case "get_SelectItem":
                        // Every item reports as not selected.
                        invocation.ReturnValue = false;
                        break;
                    case "get_CellValue":
                    case "get_CellData":
                    case "get_CellOwnerDraw":
                        // The key is the property name without get_ plus both arguments. For
                        // example, get_CellValue(1, 0) reads "CellValue1,0", the form the test
                        // writes directly. A missing key gives null.
                        Cells.TryGetValue(invocation.Method.Name.Substring(4) + a[0] + "," + a[1], out object value);
                        invocation.ReturnValue = value;
                        break;
                    case "set_CellValue":
                    case "set_CellData":
                    case "set_CellOwnerDraw":
                        // The value is the third argument, so set_CellOwnerDraw(7, 0, h) stores h
                        // under "CellOwnerDraw7,0".
                        Cells[invocation.Method.Name.Substring(4) + a[0] + "," + a[1]] = a[2];
                        break;
                }
            }
        }

        private sealed class Answer : IInterceptor
        {
            private readonly Func<string, object> _byName;
            private readonly Func<object[], object> _indexer;

            public Answer(Func<string, object> byName, Func<object[], object> indexer = null)
            {
                _byName = byName;
                _indexer = indexer;
            }

            public void Intercept(IInvocation invocation)
            {
                // get_Item goes to the indexer and every other member to the name function. An
                // Answer built without an indexer throws NullReferenceException on get_Item.
                invocation.ReturnValue = invocation.Method.Name == "get_Item" ? _indexer(invocation.Arguments) : _byName(invocation.Method.Name);
            }
        }

        /// <summary>The host's data source for the unbound grid.</summary>
        public sealed class HostRows
        {
            public readonly List<string> Read = new List<string>();
            /// <summary>
            /// Records "index@itemHandle", so ReadItem(2, grid, 7) must leave "2@7".
            /// </summary>
            public void read_item(int index, object grid, int itemHandle) { Read.Add(index + "@" + itemHandle); }
            public int get_item_count() => 3;
        }

        [Fact]
        public void UnboundHandlerReadsRowsFromTheHostAndOwnerDrawsEveryColumn()
        {
            var grid = new ManagedGrid();
            // Two columns, so the test sees that every column gets a handler and that it is one
            // shared instance.
            grid.AddColumn("", 0);
            grid.AddColumn("", 0);
            var rows = new HostRows();
            var handler = new ExGridUnboundHandler(new ExGridFormatHelper()) { Handler = rows };

            // get_ItemsCount must give the host's count of 3.
            Assert.Equal(3, handler.get_ItemsCount(grid.Grid));
            handler.ReadItem(2, grid.Grid, 7);

            Assert.Equal(new[] { "2@7" }, rows.Read);
            Assert.IsType<ExGridOwnerDrawHandler>(grid.Cells["CellOwnerDraw7,0"]);
            Assert.Same(grid.Cells["CellOwnerDraw7,0"], grid.Cells["CellOwnerDraw7,1"]);
            // A null grid is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => handler.ReadItem(0, null, 0));
        }

        [Fact]
        public void OwnerDrawHandlerDrawsTheCellFormattingAndText()
        {
            // DrawCell gets the grid's HDC as an int, which holds a 32-bit Windows HDC only; here
            // the cell is drawn through the same CustomGraphics on a bitmap's HDC.
            var grid = new ManagedGrid();
            grid.AddColumn("", 2);   // right aligned
            grid.Cells["CellValue1,0"] = "1.234,56";
            grid.Cells["CellData1,0"] = "<upline><border_bottom><valign=top>";
            var handler = new ExGridOwnerDrawHandler(new ExGridFormatHelper());
            // The private _foreColor is set by reflection before drawing. Renaming the field makes
            // GetField return null and this line throw.
            typeof(ExGridOwnerDrawHandler).GetField("_foreColor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(handler, Color.Black);

            using (var bitmap = new Bitmap(100, 20))
            using (var surface = Graphics.FromImage(bitmap))
            {
                surface.Clear(Color.White);
                // The cell is drawn on this HDC. Pixels are read only after ReleaseHdc, when GDI
                // drawing on it is reflected in the bitmap.
                IntPtr hdc = surface.GetHdc();
                // CustomGraphics is disposed before the HDC is released.
                using (var graphics = new CustomGraphics(hdc))
                using (var font = new Font("Arial", 9))
                {
                    graphics.Setup(new Rectangle(0, 0, 100, 20));
                    // Column 0, item 1 addresses the cell filled above under "1,0".
                    Ui.Call(handler, "DrawInnerCell", graphics, grid.Grid, 0, 1, new Rectangle(0, 0, 100, 20), font);
                }
                surface.ReleaseHdc(hdc);
                // Row 2 lies within the upline, and row 19 is the last row of the 20-pixel cell,
                // where the bottom border goes.
                Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(50, 2).ToArgb());    // upline
                Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(50, 19).ToArgb());   // border bottom
                bool textAtRight = false, textAtLeft = false;
                // Text is searched in rows 2 to 16 near the right edge (x 90 and 95) and near the
                // left edge (x 3). Right alignment needs ink only on the right.
                for (int y = 2; y < 17; y++)
                {
                    textAtRight |= bitmap.GetPixel(95, y).ToArgb() != Color.White.ToArgb() || bitmap.GetPixel(90, y).ToArgb() != Color.White.ToArgb();
                    textAtLeft |= bitmap.GetPixel(3, y).ToArgb() != Color.White.ToArgb();
                }
                Assert.True(textAtRight && !textAtLeft);
            }
        }

        [Fact]
        public void TagsParseNamesValuesAndAttributes()
        {
            // "text" before the first bracket is no tag, so three tags are found: progress, indent
            // and show_icon.
            TagSet tags = TagSet.Extract("text <progress checks_correct=40 checks_unknown=x> <indent=2><show_icon>");
            Assert.Equal(3, tags.TagCount);
            Tag progress = tags.GetTag("progress");
            Assert.Equal(40, progress.GetAttribute("checks_correct", 0));
            // A value that is not a number gives the default.
            Assert.Equal(7, progress.GetAttribute("checks_unknown", 7));
            Assert.Equal(2, tags.GetTag("indent").GetAttribute(0));
            // A tag without attributes returns the default passed in.
            Assert.Equal("top", new Tag("show_icon").GetAttribute("top"));
            // Tag names are matched case-sensitively.
            Assert.False(tags.TryGetTag("Indent", out _));
            Assert.Throws<TagNotFoundException>(() => tags.GetTag("size"));
            // Null text gives the shared Empty set, not a new one.
            Assert.Same(TagSet.Empty, TagSet.Extract(null));
            // A bracket pair with no name is rejected.
            Assert.Throws<ArgumentException>(() => TagSet.Extract("<>"));
        }
    }
}
