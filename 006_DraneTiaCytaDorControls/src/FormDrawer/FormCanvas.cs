/*
 * Renders a form image in memory and saves it as PNG. The constructor makes a bitmap cleared to a
 * named background color. Callers then draw text, rectangles and lines from ArrayLists of the info
 * objects, and WritePng writes the bitmap. All drawing goes through one Graphics scaled to 90%
 * vertically, and every color arrives as an RGB integer that is forced opaque. Dispose frees both
 * the Graphics and the bitmap, so WritePng must come before it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace DraneTia.CytaDor.Controls.FormDrawer
{
    public class FormCanvas : IDisposable
    {
        private Bitmap _base;
        /// <summary>
        /// This Graphics is bound to _base for the object's whole lifetime, so the settings made in
        /// the constructor apply to every later draw call.
        /// </summary>
        private Graphics _graphics;

        public FormCanvas(int width, int height, string backColor)
        {
            _base = new Bitmap(width, height);
            _graphics = Graphics.FromImage(_base);
            // Color.FromName gives ARGB 0, which is fully transparent, for a name it doesn't know.
            // An unknown backColor therefore leaves the background transparent.
            _graphics.Clear(Color.FromName(backColor));
            _graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            _graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The 0.9 vertical scale applies to everything drawn later. An item with Top 100 and
            // Height 50 lands at y 90 and is 45 pixels high, and text glyphs are flattened the
            // same way.
            _graphics.ScaleTransform(1.0f, 0.9f);
        }

        public void WritePng(string fileName)
        {
            _base.Save(fileName, ImageFormat.Png);
        }

        #region strings

        public void DrawStrings(ArrayList texts, string fontName, float fontSize, int textColor)
        {
            if (texts == null)
            {
                throw new ArgumentNullException("texts");
            }
            if (string.IsNullOrEmpty(fontName))
            {
                throw new ArgumentNullException("fontName");
            }
            // ORing in 0xFF000000 sets alpha to 255 whatever the top byte held, so 0x336699
            // becomes the opaque 0xFF336699.
            int argb = textColor | unchecked((int)0xFF000000);
            // GraphicsUnit.Pixel makes fontSize a height in pixels, and the 0.9 vertical scale is
            // applied on top of it.
            using (Font font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(argb)))
                {
                    // Each element is cast to TextInfo, and an element of another type throws
                    // InvalidCastException. Text is drawn at a point, so it is neither wrapped nor
                    // clipped.
                    foreach (TextInfo text in texts)
                    {
                        _graphics.DrawString(text.Label, font, brush, text.Left, text.Top);
                    }
                }
            }
        }

        public void DrawFormattedStrings(ArrayList texts, string fontName, float fontSize, int fontColor)
        {
            if (texts == null)
            {
                throw new ArgumentNullException("texts");
            }
            if (string.IsNullOrEmpty(fontName))
            {
                throw new ArgumentNullException("fontName");
            }
            int argb = fontColor | unchecked((int)0xFF000000);
            using (Font font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(argb)))
                {
                    foreach (FormattedTextInfo formattedText in texts)
                    {
                        Rectangle layoutRectangle = new Rectangle(new Point(formattedText.Left, formattedText.Top), new Size(formattedText.Width, formattedText.Height));
                        // DisplayFormatControl shows format control characters as visible glyphs.
                        // A new StringFormat is made and disposed for each item.
                        using (StringFormat stringFormat = new StringFormat(StringFormatFlags.DisplayFormatControl))
                        {
                            // When LeftAligned is false, the text is aligned right within the
                            // item's rectangle.
                            stringFormat.Alignment = (formattedText.LeftAligned ? StringAlignment.Near : StringAlignment.Far);
                            _graphics.DrawString(formattedText.Label, font, brush, layoutRectangle, stringFormat);
                        }
                    }
                }
            }
        }

        #endregion

        #region rectangles

        public void DrawRectangles(ArrayList rectangles, int rectanglesColor, int lineThickness)
        {
            int argb = rectanglesColor | unchecked((int)0xFF000000);
            if (rectangles == null)
            {
                throw new ArgumentNullException("rectangles");
            }
            using (Pen pen = new Pen(Color.FromArgb(argb), lineThickness))
            {
                foreach (RectangleInfo rectangle in rectangles)
                {
                    // The pen is centred on the rectangle edges, so a thickness above 1 spreads
                    // half inside and half outside.
                    _graphics.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                }
            }
        }

        public void FillRectangles(ArrayList rectangles, int fillColor)
        {
            int argb = fillColor | unchecked((int)0xFF000000);
            if (rectangles == null)
            {
                throw new ArgumentNullException("rectangles");
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(argb)))
            {
                foreach (RectangleInfo rectangle in rectangles)
                {
                    _graphics.FillRectangle(brush, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
                }
            }
        }

        #endregion

        #region lines

        public void DrawLines(ArrayList lines, int linesColor, int lineThickness)
        {
            if (lines == null)
            {
                throw new ArgumentNullException("lines");
            }
            using (Pen pen = new Pen(Color.FromArgb(linesColor | unchecked((int)0xFF000000)), lineThickness))
            {
                foreach (LineInfo line in lines)
                {
                    _graphics.DrawLine(pen, line.Left1, line.Top1, line.Left2, line.Top2);
                }
            }
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The Graphics is disposed before the bitmap it draws on.
                _graphics.Dispose();
                _base.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
