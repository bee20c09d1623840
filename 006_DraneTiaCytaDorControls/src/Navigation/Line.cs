/*
 * A container control that draws one line from its top-left corner to its bottom-right corner,
 * over its normal background, in a settable color. At Height 1 the line is horizontal, so the
 * control can act as a divider.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Navigation
{
    public class Line : ContainerControl
    {
        #region Fields
        private Color _color;
        #endregion


        #region Constructors and Destructors

        /// <summary> Initializes a new instance of the Line class. </summary>
        public Line()
        {
            DoubleBuffered = true;
            // The default color is read once here; any later change has to come through the
            // setters.
            this._color = NavigationColors.TabBorderInactive;
        }
        #endregion

        #region Public Methods
        /// <summary>Set the color for the line.</summary>
        public void SetColor(
            int red,
            int green,
            int blue)
        {
            // Alpha is fixed at 255. A component outside 0–255 makes Color.FromArgb throw
            // ArgumentException.
            this._color = Color.FromArgb(red, green, blue);
        }

        /// <summary>Set the color for the line using an ARGB constant.</summary>
        public void SetColorNumber(int argbColor)
        {
            // The top byte is alpha, so 0x00FF0000 gives a fully transparent red and 0xFFFF0000 an
            // opaque one.
            this._color = Color.FromArgb(argbColor);
        }
        #endregion


        #region PaintBackground Event Handler
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            base.OnPaintBackground(e);

            if (this.Size.Width == 0 || this.Size.Height == 0)
            {
                return;
            }

            Brush brush = null;

            try
            {
                brush= new SolidBrush(this._color);
                using (Pen pen = new Pen(brush))
                {
                    // Uses Width − 1 and Height − 1 so the end point lies inside the control. At
                    // 100 × 1 this draws x 0–99 on row 0.
                    e.Graphics.DrawLine(
                        pen, new Point(0, 0), new Point(this.Width - 1, this.Height - 1));
                }
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }
        #endregion
    }
}
