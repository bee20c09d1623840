using System;
using System.Drawing;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Properties;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// A title bar for a navigation pane
    /// </summary>
    public class NavigationPaneTitleBar : TitleBar
    {
        #region Fields (2) 

        bool _pinned;
        HoverImageButton _pinButton = new HoverImageButton();

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationPaneTitleBar"/> class
        /// </summary>
        public NavigationPaneTitleBar()
        {
            // The button is 24x24 and sits 3px in from the right edge. The right anchor keeps that
            // gap when the bar is resized.
            _pinButton.Size = new Size(24, 24);
            _pinButton.Left = Width - _pinButton.Width - 3;
            _pinButton.Top = 0;
            _pinButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _pinButton.MouseClick += pinButton_MouseClick;

            // This runs before the button is added, so it starts with the correct image and
            // visibility for the initial orientation.
            UpdatePinButtonState();

            Controls.Add(_pinButton);
            // Fill docking means the bar takes its size from the parent pane.
            Dock = DockStyle.Fill;
        }

        #endregion Constructors 

        #region Delegates and Events (1) 

        // Events (1) 

        /// <summary>
        /// Occurs when the pin button is clicked
        /// </summary>
        public event EventHandler PinButtonClick;

        #endregion Delegates and Events 

        #region Properties (3) 

        /// <summary>
        /// Tooltip text for the pin button
        /// </summary>
        public string PinButtonToolTipText
        {
            get { return _pinButton.ToolTipText; }
            set { _pinButton.ToolTipText = value; }
        }

        /// <summary>
        /// The pinned state of the control
        /// </summary>
        public bool Pinned
        {
            get { return _pinned; }
            set
            {
                // The image is refreshed on every assignment, even when the value does not change.
                _pinned = value;

                UpdatePinButtonState();
            }
        }

        #endregion Properties 

        #region Methods (7) 

        // Protected Methods (5) 

        /// <summary>
        /// Raises the <see cref="TitleBar.OrientationChanged"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected override void OnOrientationChanged(EventArgs e)
        {
            base.OnOrientationChanged(e);

            // The pin button is shown only when the bar is horizontal, so a change of orientation
            // must update its visibility.
            UpdatePinButtonState();
        }

        /// <summary>
        /// Raises the <see cref="PinButtonClick"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected void OnPinButtonClick(EventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot produce a null invocation.
            EventHandler eh = PinButtonClick;

            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.Paint"/> event
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data</param>
        /// <exception cref="ArgumentNullException"><paramref name="e"/> is <see langword="null"/></exception>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            base.OnPaint(e);

            // When the bar is vertical the pin button is hidden, so the expand icon is drawn in
            // its place.
            if (Orientation == Orientation.Vertical)
            {
                // paint unpinned icon in middle
                int x = (Width - Resources.ExpandNavigationPane.Width) / 2;

                // The same x offset is reused as the vertical offset, plus 2, so the icon sits as
                // far from the top as from the sides. For example, a 32px bar with a 16px icon
                // gives x = 8 and y = 10.
                Rectangle imageRectangle = new Rectangle(new Point(x, x + 2),
                    Resources.ExpandNavigationPane.Size);

                e.Graphics.DrawImage(Resources.ExpandNavigationPane, imageRectangle);
            }
        }

        /// <summary>
        /// Gets the <see cref="RectangleF"/> in which to draw the caption text
        /// </summary>
        /// <returns>A <see cref="RectangleF"/> that specifies the bounds of the caption text</returns>
        protected override RectangleF GetTextRectangle()
        {
            // The caption stops where the pin button begins, so the text never runs under it.
            return new RectangleF(
                PointF.Empty,
                new SizeF(_pinButton.Left, Height));
        }

        void pinButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click raises the pin event; right and middle clicks are ignored.
            if (e.Button == MouseButtons.Left)
            {
                OnPinButtonClick(EventArgs.Empty);
            }
        }
        // Private Methods (2) 

        void UpdatePinButtonState()
        {
            // Visibility and image are set independently, so the image stays correct while the
            // button is hidden.
            _pinButton.Visible = Orientation == Orientation.Horizontal;

            if (Pinned)
            {
                _pinButton.Image = Resources.NavigationPanePinned;
            }
            else
            {
                _pinButton.Image = Resources.NavigationPaneUnpinned;
            }
        }

        #endregion Methods 
    }
}
