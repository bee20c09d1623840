/*
 * Wraps a GDI+ Graphics made from a device-context handle, so cell drawers can paint through the
 * ICustomGraphics interface. Setup is meant to run first for each cell. It clips drawing to the
 * cell and moves the origin to the cell's top-left corner, so later draw calls use cell-relative
 * coordinates. The drawing members pass straight through to the wrapped Graphics, and Dispose
 * releases it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace DraneTia.CytaDor.Controls.Drawers
{
    public sealed class CustomGraphics : ICustomGraphics, IDisposable
    {
        private Graphics _graphics;

        public CustomGraphics(IntPtr hdc)
        {
            _graphics = Graphics.FromHdc(hdc);
        }

        public void Setup(Rectangle currentCell)
        {
            // The clip is set while the transform is still untranslated, so it covers the cell at
            // its device position. The translation that follows lets a draw at (0,0) land on the
            // cell's corner without moving the clip.
            _graphics.Clip = new Region(currentCell);
            _graphics.SmoothingMode = SmoothingMode.HighQuality;
            _graphics.TranslateTransform(currentCell.Left, currentCell.Top);
            _graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

        public void DrawString(string s, Font font, Brush brush, RectangleF layout, StringFormat format) => _graphics.DrawString(s, font, brush, layout, format);
        public IntPtr GetHdc() => _graphics.GetHdc();
        public void FillPie(Brush brush, int x, int y, float width, float height, float startAngle, float sweepAngle) => _graphics.FillPie(brush, x, y, width, height, startAngle, sweepAngle);
        public void FillEllipse(Brush brush, int x, int y, float width, float height) => _graphics.FillEllipse(brush, x, y, width, height);

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            _graphics.DrawLine(pen, x1, y1, x2, y2);
        }

        public void DrawIcon(Icon icon, Rectangle target)
        {
            _graphics.DrawIcon(icon, target);
        }

        public void DrawIconUnstretched(Icon icon, Rectangle target)
        {
            _graphics.DrawIconUnstretched(icon, target);
        }
        public void TranslateTransform(float dx, float dy) => _graphics.TranslateTransform(dx, dy);
        public bool IntersectsWith(Rectangle currentCell) => _graphics.ClipBounds.IntersectsWith(currentCell);

        public void Dispose()
        {
            // Setting the field to null after disposal turns a second Dispose call into a no-op.
            if (this._graphics != null)
            {
                this._graphics.Dispose();
            }
            this._graphics = null;
        }
    }
}
