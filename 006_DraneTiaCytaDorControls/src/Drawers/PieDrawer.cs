/*
 * Draws a pie chart in a cell. DrawPieBack fills the whole circle, and DrawPiePart fills one slice
 * and returns the angle where the next slice starts. Both fit a square set by the cell's shorter
 * side, inset by one pixel, and use a diagonal two-color gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraneTia.CytaDor.Controls.Drawers
{
    public class PieDrawer : IPieDrawer
    {
        public PieDrawer()
        {
        }

        #region public methods

        public float DrawPiePart(ICustomGraphics g, float startAngle, int percentage, Rectangle target, Color color1, Color color2)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            int side = Math.Min(target.Width, target.Height);
            // Each percent is 3.6 degrees and the value isn't clamped. The -90 below moves angle 0
            // to twelve o'clock, so slices of 25 and 50 start at 0 and 90, and the second call
            // returns 270.
            float sweepAngle = percentage * 3.6f;
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(side, side), color1, color2))
            {
                g.FillPie(brush, 1, 1, side - 3, side - 3, startAngle - 90f, sweepAngle);
            }
            return startAngle + sweepAngle;
        }

        public void DrawPieBack(ICustomGraphics g, Rectangle target, Color color1, Color color2)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            int side = Math.Min(target.Width, target.Height);
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(side, side), color1, color2))
            {
                g.FillEllipse(brush, 1, 1, side - 3, side - 3);
            }
        }

        #endregion
    }
}
