/*
 * Checks its arguments, then draws text in a cell. The text is shifted right 16 pixels per indent
 * level and padded 2.5 pixels on each side. A solid brush is created and disposed on each call.
 */
using System;
using System.Drawing;
using System.Globalization;
using DraneTia.CytaDor.Controls.Properties;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls.Drawers
{
    public class StringDrawer : IStringDrawer
    {
        public StringDrawer()
        {
        }

        #region public methods

        public void Draw(ICustomGraphics g, string text, Font font, Rectangle target, int left, int top, 
            VerticalAlignment verticalAlign, StringFormat format, Color foreColor)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            // Empty text is rejected as well as null, with an exception message built from the
            // resources.
            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.ExceptionMessageParameterNotNullOrEmpty, "text"));
            }
            if (font == null)
            {
                throw new ArgumentNullException("font");
            }
            if (format == null)
            {
                throw new ArgumentNullException("format");
            }
            float horizontalPadding = 2.5f;
            // For left 1 in a 100-pixel-wide target, x = 2.5 + 16 = 18.5 and the layout width is
            // 100 - 5 = 95. checked makes an overflowing indent throw OverflowException.
            float x = horizontalPadding + checked(left * 16);
            float y = top;
            float width = target.Width - 2f * horizontalPadding;
            float height = target.Height;
            RectangleF layoutRectangle = new RectangleF(x, y, width, height);
            using (Brush brush = new SolidBrush(foreColor))
            {
                g.DrawString(text, font, brush, layoutRectangle, format);
            }
        }
        #endregion
    }
}
