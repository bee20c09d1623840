using System;
using System.Drawing;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// A caption bar: a gradient in the title bar colours with the caption text, horizontal or
    /// vertical, drawn active or inactive. The docked-form and navigation-pane title bars derive
    /// from it.
    /// </summary>
    public class TitleBar : Control
    {
        #region Fields (2)

        bool _active;
        Orientation _orientation = Orientation.Horizontal;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="TitleBar"/> class
        /// </summary>
        public TitleBar()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Height = 24;
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// Gets or sets a value indicating whether the bar is drawn in its active colours
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                if (_active == value)
                {
                    return;
                }

                _active = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the bar
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                if (_orientation == value)
                {
                    return;
                }

                _orientation = value;
                OnOrientationChanged(EventArgs.Empty);
            }
        }

        #endregion Properties

        #region Delegates and Events (1)

        /// <summary>
        /// Occurs when the <see cref="Orientation"/> changes
        /// </summary>
        public event EventHandler OrientationChanged;

        #endregion Delegates and Events

        #region Methods (5)

        /// <summary>
        /// Raises the <see cref="OrientationChanged"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected virtual void OnOrientationChanged(EventArgs e)
        {
            EventHandler eh = OrientationChanged;

            if (eh != null)
            {
                eh(this, e);
            }

            Invalidate();
        }

        /// <summary>
        /// Gets the <see cref="RectangleF"/> in which to draw the caption text
        /// </summary>
        /// <returns>A <see cref="RectangleF"/> that specifies the bounds of the caption text</returns>
        protected virtual RectangleF GetTextRectangle()
        {
            return new RectangleF(PointF.Empty, ClientSize);
        }

        /// <summary>
        /// Paints the title bar gradient
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            RectangleF bounds = new RectangleF(0, 0, Width, Height);
            Color start = Active ? NavigationColors.TitleBarGradientStart : NavigationColors.TitleBarGradientStartInactive;
            Color middle = Active ? NavigationColors.TitleBarGradientMiddle : NavigationColors.TitleBarGradientMiddleInactive;
            Color end = Active ? NavigationColors.TitleBarGradientEnd : NavigationColors.TitleBarGradientEndInactive;

            // The gradient runs across the bar's short side: top to bottom on a horizontal bar,
            // left to right on a vertical one.
            using (Brush brush = Orientation == Orientation.Horizontal
                ? GradientBrush.GetVerticalGradientBrush(bounds, start, middle, end)
                : GradientBrush.GetHorizontalGradientBrush(bounds, start, middle, end))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>
        /// Paints the caption, clipped to <see cref="GetTextRectangle"/>
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            base.OnPaint(e);

            if (string.IsNullOrEmpty(Text) || Width <= 0 || Height <= 0)
            {
                return;
            }

            RectangleF rectangle = GetTextRectangle();
            Color color = Active ? NavigationColors.TitleBarText : NavigationColors.TitleBarTextInactive;

            using (Brush brush = new SolidBrush(color))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;

                if (Orientation == Orientation.Vertical)
                {
                    format.FormatFlags |= StringFormatFlags.DirectionVertical;
                }

                rectangle.Inflate(-4, 0);
                e.Graphics.DrawString(Text, Font, brush, rectangle, format);
            }
        }

        /// <summary>
        /// Repaints the caption when the text changes
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            Invalidate();
        }

        #endregion Methods
    }
}
