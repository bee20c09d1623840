/*
 * Draws one-pixel horizontal rules inside a cell: a single rule near the top, a double rule near
 * the bottom, or a bottom border. It can also paint a thick band in the back color over the bottom
 * margin. Coordinates start at 0 for the cell, which matches a graphics origin already moved to
 * the cell's corner. Each method creates and disposes its own pen.
 */
using System;
using System.Drawing;

namespace DraneTia.CytaDor.Controls.Drawers
{
    public sealed class LineDrawer : ILineDrawer
    {
        public LineDrawer()
        {
        }

        #region public methods

        public void DrawCellUpline(ICustomGraphics g, Rectangle target, Color foreColor)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            // The rule stays 5 pixels in from each side, so a 100-pixel-wide cell gets a line from
            // x 5 to x 95 at y 2.
            int horizontalInset = 5;
            int lineY = 2;
            using (Pen pen = new Pen(foreColor, 1f))
            {
                g.DrawLine(pen, horizontalInset, lineY, target.Width - horizontalInset, lineY);
            }
        }

        public void DrawCellDoubleDownline(ICustomGraphics g, Rectangle target, Color foreColor)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            int horizontalInset = 5;
            // For a 20-pixel-high cell the two rules fall at y 14 and y 16, with one blank row
            // between them.
            int upperRuleOffset = 6;
            int lowerRuleOffset = 4;
            using (Pen pen = new Pen(foreColor, 1f))
            {
                g.DrawLine(pen, horizontalInset, target.Height - upperRuleOffset, target.Width - horizontalInset, target.Height - upperRuleOffset);
                g.DrawLine(pen, horizontalInset, target.Height - lowerRuleOffset, target.Width - horizontalInset, target.Height - lowerRuleOffset);
            }
        }

        public void DrawCellBorderBottom(ICustomGraphics g, Rectangle target, Color foreColor)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            int bottomOffset = 1;
            using (Pen pen = new Pen(foreColor, 1f))
            {
                g.DrawLine(pen, 0f, target.Height - bottomOffset, target.Width, target.Height - bottomOffset);
            }
        }

        public void DrawCellMarginBottom(ICustomGraphics g, Rectangle target, int bottomMargin, Color backColor)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            // checked turns int overflow into an OverflowException instead of a wrapped value,
            // here and in the block below.
            int marginTop = checked(target.Height - bottomMargin);
            using (Pen pen = new Pen(backColor, checked(bottomMargin + 1)))
            {
                checked
                {
                    // The pen is bottomMargin + 1 wide and centred on the line, and running from
                    // -1 to Width + 1 carries it past both edges. For height 30 and margin 6:
                    // marginTop is 24, y = 24 + 3 - 1 = 26, and the 7-pixel pen covers about y
                    // 22.5 to 29.5.
                    g.DrawLine(pen, -1f, marginTop + bottomMargin / 2 - 1, target.Width + 1, marginTop + bottomMargin / 2 - 1);
                }
            }
        }

        #endregion
    }
}
