/*
 * A title bar for a docked form. It draws a thin divider, a body colored by whether the bar is
 * Active, the caption, and five image buttons: close, maximize/restore, dock orientation, zoom in
 * and step back. Each left click on a button becomes a matching public event; the bar itself takes
 * no action on them. Button images are tinted to NavigationColors.AccentColor when assigned, and
 * the maximize and dock-orientation images depend on MaxMinState and DockOrientation. The
 * inherited Orientation decides the layout: buttons run leftward from the right edge when
 * horizontal and downward at the left when vertical, and only the horizontal layout draws the
 * caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Navigation
{
    public class DockedFormTitleBar : TitleBar
    {
        #region Constants and Fields

        /// <summary>
        /// Height of the strip painted at the top. The body fill, the text rectangle and the
        /// horizontal button centering all start below it.
        /// </summary>
        private const int DividerHeight = 2;

        /// <summary>
        /// Bold variant of Font, built on the first Active paint and reused afterwards. It is not
        /// rebuilt if Font changes later.
        /// </summary>
        private Font _fontBold;

        private readonly HoverImageButton _closeButton = new HoverImageButton();
        private readonly HoverImageButton _maxMinButton = new HoverImageButton();
        private readonly HoverImageButton _dockOrientationButton = new HoverImageButton();
        private readonly HoverImageButton _stepBackButton = new HoverImageButton();
        private readonly HoverImageButton _zoomInButton = new HoverImageButton();

        /// <summary>
        /// Defaults to Normal, so the maximize image is shown until this is set.
        /// </summary>
        private FormWindowState _maxMinState;
        /// <summary>
        /// Defaults to Horizontal. This is separate from the inherited Orientation, which drives
        /// the layout.
        /// </summary>
        private Orientation _dockOrientation;
        /// <summary>
        /// All five buttons, used by GetTextRectangle to find the leftmost visible one.
        /// </summary>
        private readonly System.Collections.Generic.List<Control> _buttons = new System.Collections.Generic.List<Control>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Sizes the buttons, wires their clicks and sets their tinted images. The tint uses
        /// AccentColor as it is at the moment each image is assigned.
        /// </summary>
        public DockedFormTitleBar()
        {
            // Prepare the close button
            this._closeButton.Left = this.Width - 20;
            this._closeButton.Height = 22;
            this._closeButton.Width = 18;
            this._closeButton.MouseClick += this.closeButton_MouseClick;
            this._closeButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.CloseButton);
            this._buttons.Add(this._closeButton);

            // Prepare the maxmize/restore button
            this._maxMinButton.Width = 22;
            this._maxMinButton.Height = 22;
            this._maxMinButton.MouseClick += this.maxMinButton_MouseClick;
            this._buttons.Add(this._maxMinButton);

            // Prepare the dock orientation button
            this._dockOrientationButton.Width = 22;
            this._dockOrientationButton.Height = 22;
            this._dockOrientationButton.MouseClick += this.dockOrientationButton_MouseClick;
            this._buttons.Add(this._dockOrientationButton);

            // Prepare the zoom-in button
            this._zoomInButton.Width = 22;
            this._zoomInButton.Height = 22;
            this._zoomInButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.DockedFormZoomIn);
            this._zoomInButton.MouseClick += this.zoomInButton_MouseClick;
            this._buttons.Add(this._zoomInButton);

            // Prepare the step back button
            this._stepBackButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.DrillAroundStepBack);
            this._stepBackButton.Width = 22;
            this._stepBackButton.Height = 22;
            this._stepBackButton.MouseClick += this.stepBackButton_MouseClick;
            this._buttons.Add(this._stepBackButton);

            // The dock-orientation button gets its image only in UpdateOrientationState, which
            // also re-runs UpdateMaxMinState. Positions are computed from the current Width, and
            // the Right anchors then keep the buttons against the right edge as Dock = Fill
            // resizes the bar.
            this.UpdateMaxMinState();
            this.UpdateOrientationState();

            // Add buttons to the title bar
            this.Controls.Add(this._closeButton);
            this.Controls.Add(this._maxMinButton);
            this.Controls.Add(this._dockOrientationButton);
            this.Controls.Add(this._zoomInButton);
            this.Controls.Add(this._stepBackButton);

            // Start off using our font and docking properties.
            this.Font = new Font(
                "Segoe UI", 10, FontStyle.Regular);
            this.Dock= DockStyle.Fill;
        }
        #endregion

        #region Public Properties

        public event EventHandler StepBackClick;

        public event EventHandler CloseClick;

        public event EventHandler DockOrientationClick;

        public event EventHandler MaxMinClick;

        public event EventHandler ZoomInClick;

        public bool StepBackEnabled
        {
            get
            {
                return this._stepBackButton.Enabled;
            }
            set
            {
                this._stepBackButton.Enabled = value;
            }
        }

        public bool StepBackVisible
        {
            get
            {
                return this._stepBackButton.Visible;
            }
            set
            {
                this._stepBackButton.Visible = value;
            }
        }

        public string StepBackToolTipText
        {
            get
            {
                return this._stepBackButton.ToolTipText;
            }
            set
            {
                this._stepBackButton.ToolTipText = value;
            }
        }

        public string CloseToolTipText
        {
            get
            {
                return this._closeButton.ToolTipText;
            }
            set
            {
                this._closeButton.ToolTipText = value;
            }
        }

        public bool ZoomInEnabled
        {
            get
            {
                return this._zoomInButton.Enabled;
            }
            set
            {
                this._zoomInButton.Enabled = value;
            }
        }

        public bool ZoomInVisible
        {
            get
            {
                return this._zoomInButton.Visible;
            }
            set
            {
                this._zoomInButton.Visible = value;
            }
        }

        public string ZoomInToolTipText
        {
            get
            {
                return this._zoomInButton.ToolTipText;
            }
            set
            {
                this._zoomInButton.ToolTipText = value;
            }
        }

        public bool MaxMinEnabled
        {
            get
            {
                return this._maxMinButton.Enabled;
            }
            set
            {
                this._maxMinButton.Enabled = value;
            }
        }

        public bool MaxMinVisible
        {
            get
            {
                return this._maxMinButton.Visible;
            }
            set
            {
                this._maxMinButton.Visible = value;
            }
        }

        public string MaxMinToolTipText
        {
            get
            {
                return this._maxMinButton.ToolTipText;
            }
            set
            {
                this._maxMinButton.ToolTipText = value;
            }
        }

        /// <summary>
        /// Setting this swaps the image at once. Maximized shows a restore image; Normal and
        /// Minimized show a maximize image.
        /// </summary>
        public FormWindowState MaxMinState
        {
            get
            {
                return this._maxMinState;
            }
            set
            {
                this._maxMinState = value;
                this.UpdateMaxMinState();
            }
        }

        public bool DockOrientationEnabled
        {
            get
            {
                return this._dockOrientationButton.Enabled;
            }
            set
            {
                this._dockOrientationButton.Enabled = value;
            }
        }

        public bool DockOrientationVisible
        {
            get
            {
                return this._dockOrientationButton.Visible;
            }
            set
            {
                this._dockOrientationButton.Visible = value;
            }
        }

        public string DockOrientationToolTipText
        {
            get
            {
                return this._dockOrientationButton.ToolTipText;
            }
            set
            {
                this._dockOrientationButton.ToolTipText = value;
            }
        }

        /// <summary>
        /// Setting this re-runs the whole layout and refreshes both images that depend on it.
        /// Button placement itself still follows the inherited Orientation.
        /// </summary>
        public Orientation DockOrientation
        {
            get
            {
                return this._dockOrientation;
            }
            set
            {
                this._dockOrientation = value;
                this.UpdateOrientationState();
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Called only from the button's left-click handler; subclasses can override it to act
        /// before or instead of the subscribers. The other On*Click methods work the same way.
        /// </summary>
        protected virtual void OnStepBackClick(EventArgs e)
        {
            if (this.StepBackClick != null)
            {
                this.StepBackClick(this, e);
            }
        }

        protected virtual void OnCloseClick(EventArgs e)
        {
            if (this.CloseClick != null)
            {
                this.CloseClick(this, e);
            }
        }

        protected virtual void OnMaxMinClick(EventArgs e)
        {
            if (this.MaxMinClick != null)
            {
                this.MaxMinClick(this, e);
            }
        }

        protected virtual void OnDockOrientationClick(EventArgs e)
        {
            if (this.DockOrientationClick != null)
            {
                this.DockOrientationClick(this, e);
            }
        }

        protected virtual void OnZoomInClick(EventArgs e)
        {
            if (this.ZoomInClick != null)
            {
                this.ZoomInClick(this, e);
            }
        }

        /// <summary>
        /// Re-lays out the buttons after the base has handled the change.
        /// </summary>
        protected override void OnOrientationChanged(EventArgs e)
        {
            base.OnOrientationChanged(e);

            this.UpdateOrientationState();
        }

        /// <summary>
        /// Example: at Height 24, rows 0–1 get TabOutline and rows 2–23 get the body color. At
        /// Height 1 the body height clamps to 0.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            if (this.Size.Width == 0 || this.Size.Height == 0)
            {
                return;
            }

            // Has to be TabOutline to blend seamlessly with the tabs.
            using (Brush foreBrush = new SolidBrush(NavigationColors.TabOutline))
            {
                e.Graphics.FillRectangle(foreBrush, 0, 0, this.Width, DividerHeight);
            }

            Color color = this.Active ? NavigationColors.SelectColor : NavigationColors.Surface2;
            var bodyHeight = Math.Max(0, this.Height - DividerHeight);
            using (Brush centerBrush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(
                    centerBrush,
                    new Rectangle(0, DividerHeight, this.Width, bodyHeight));
            }
        }

        /// <summary>
        /// Draws the caption only when Orientation is Horizontal. In the vertical layout, nothing
        /// is drawn here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            if (Size.Width == 0 || Size.Height == 0)
            {
                return;
            }

            Color color = Active ? NavigationColors.AccentColorStrong : NavigationColors.TextMuted;
            Font font;
            if (Active)
            {
                if (this._fontBold == null)
                {
                    this._fontBold = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                }

                font = this._fontBold;
            }
            else
            {
                font = Font;
            }

            if (Orientation == Orientation.Horizontal)
            {
                var textRenderingHint = e.Graphics.TextRenderingHint;
                // The clip and rendering hint are saved and restored in finally, so painting after
                // this is unaffected even if drawing throws.
                Region clip = e.Graphics.Clip;

                try
                {
                    RectangleF rectangle = this.GetTextRectangle();
                    e.Graphics.Clip = new Region(rectangle);
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    using (Brush fontBrush = new SolidBrush(color))
                    {
                        float height = e.Graphics.MeasureString("X", font).Height;
                        // Text vertically centred in the text rectangle.
                        float y = rectangle.Top + (rectangle.Height / 2f) - (height / 2f);
                        e.Graphics.DrawString(Text, font, fontBrush,
                            new PointF(rectangle.Left + 14, y));


                    }
                }
                finally
                {
                    e.Graphics.Clip = clip;
                    e.Graphics.TextRenderingHint = textRenderingHint;
                }
            }
        }

        /// <summary>
        /// The right edge is the smallest Left among visible buttons, or Width if none is visible.
        /// At Width 300 with all buttons shown, the edges are 279, 257, 235, 213 and 191, so the
        /// text area is 191 wide. With step back hidden it is 213 wide.
        /// </summary>
        protected override RectangleF GetTextRectangle()
        {
            int right = Width;

            foreach (Control control in this._buttons)
            {
                if (control.Visible && control.Left < right)
                {
                    right = control.Left;
                }
            }

            var bodyHeight = Math.Max(0, Height - DividerHeight);
            RectangleF rectangle = new RectangleF(
                0, DividerHeight, right, bodyHeight);
            return rectangle;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// The bold font is set to null after disposal, so a repeated Dispose skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                this._closeButton.Dispose();
                this._maxMinButton.Dispose();
                this._dockOrientationButton.Dispose();
                this._zoomInButton.Dispose();
                this._stepBackButton.Dispose();

                if (this._fontBold != null)
                {
                    this._fontBold.Dispose();
                    this._fontBold = null;
                }
            }
        }

        /// <summary>
        /// Picks one of four images from MaxMinState and DockOrientation, so it must run again
        /// whenever either changes.
        /// </summary>
        private void UpdateMaxMinState()
        {
            if (this.MaxMinState == FormWindowState.Maximized)
            {
                if (this.DockOrientation == Orientation.Horizontal)
                {
                    this._maxMinButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.RestoreDockedFormHorizontal);
                }
                else
                {
                    this._maxMinButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.RestoreDockedFormVertical);
                }
            }
            else
            {
                if (this.DockOrientation == Orientation.Horizontal)
                {
                    this._maxMinButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.MaximizeDockedFormHorizontal);
                }
                else
                {
                    this._maxMinButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.MaximizeDockedFormVertical);
                }
            }
        }

        /// <summary>
        /// Returns a new bitmap the same size as src in which every pixel takes the accent color
        /// and keeps its own alpha. A null src gives null. Each call allocates a fresh bitmap that
        /// the caller then holds.
        /// </summary>
        private static Bitmap TintToAccent(Image src)
        {
            if (src == null) return null;
            Color accent = DraneTia.CytaDor.Controls.Navigation.NavigationColors.AccentColor;
            var bmp = new Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                // The rows for R, G and B are all zero, so the source color is discarded. The
                // alpha row passes alpha through, and the last row adds the accent. With accent
                // (0, 120, 215), a pixel of alpha 128 becomes (0, 120, 215, 128).
                var cm = new System.Drawing.Imaging.ColorMatrix(new float[][] {
                    new float[]{0,0,0,0,0},
                    new float[]{0,0,0,0,0},
                    new float[]{0,0,0,0,0},
                    new float[]{0,0,0,1,0},
                    new float[]{accent.R/255f, accent.G/255f, accent.B/255f, 0, 1}
                });
                using (var ia = new System.Drawing.Imaging.ImageAttributes())
                {
                    ia.SetColorMatrix(cm);
                    g.DrawImage(src,
                        new System.Drawing.Rectangle(0, 0, src.Width, src.Height),
                        0, 0, src.Width, src.Height,
                        System.Drawing.GraphicsUnit.Pixel, ia);
                }
            }
            return bmp;
        }


        /// <summary>
        /// Places every button for the inherited Orientation, sets the dock-orientation image, and
        /// then refreshes the max/min image.
        /// </summary>
        private void UpdateOrientationState()
        {
            if (this.Orientation == Orientation.Horizontal)
            {
                int bodyHeight = Math.Max(0, this.Height - DividerHeight);
                // Centers the 22-pixel buttons in the body. At Height 26 the body is 24, so the
                // top is 2 + (24 − 22) / 2 = 3. Any Height of 24 or less gives a top of 2.
                int buttonTop = DividerHeight + Math.Max(
                    0, (bodyHeight - this._closeButton.Height) / 2);
                // The 18-pixel close button sits 3 pixels from the right edge: at Width 300 its
                // Left is 279.
                this._closeButton.Left = this.Width - this._closeButton.Width - 3;
                this._closeButton.Top = buttonTop;
                this._closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                // Each following button sits directly left of the previous one, all 22 wide.
                // Placement ignores Visible, so a hidden button leaves a gap.
                this._maxMinButton.Left = this._closeButton.Left - this._dockOrientationButton.Width;
                this._maxMinButton.Top = buttonTop;
                this._maxMinButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                this._dockOrientationButton.Left = this._maxMinButton.Left - this._maxMinButton.Width;
                this._dockOrientationButton.Top = buttonTop;
                this._dockOrientationButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                this._zoomInButton.Left = this._dockOrientationButton.Left - this._zoomInButton.Width;
                this._zoomInButton.Top = buttonTop;
                this._zoomInButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                this._stepBackButton.Left = this._zoomInButton.Left - this._stepBackButton.Width;
                this._stepBackButton.Top = buttonTop;
                this._stepBackButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
            else
            {
                // Stacks the buttons at x = 1 from y = 3, each below the previous one: 3, 25, 47,
                // 69 and 91.
                this._closeButton.Left = 1;
                this._closeButton.Top = 3;
                this._closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                this._maxMinButton.Left = 1;
                this._maxMinButton.Top = this._closeButton.Top + this._closeButton.Height;
                this._maxMinButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                this._dockOrientationButton.Left = 1;
                this._dockOrientationButton.Top = this._maxMinButton.Top + this._maxMinButton.Height;
                this._dockOrientationButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                this._zoomInButton.Left = 1;
                this._zoomInButton.Top = this._dockOrientationButton.Top + this._dockOrientationButton.Height;
                this._zoomInButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                this._stepBackButton.Left = 1;
                this._stepBackButton.Top = this._zoomInButton.Top + this._zoomInButton.Height;
                this._stepBackButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }


            // Horizontal shows the image named for the vertical orientation, and vertical shows
            // the horizontal one.
            if (this.DockOrientation == Orientation.Horizontal)
            {
                this._dockOrientationButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.DockOrientationVertical);
            }
            else
            {
                this._dockOrientationButton.Image = TintToAccent(DraneTia.CytaDor.Controls.Properties.Resources.DockOrientationHorizontal);
            }

            this.UpdateMaxMinState();
        }

        /// <summary>
        /// Only the left mouse button raises the event; the other click handlers below follow the
        /// same rule.
        /// </summary>
        private void closeButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnCloseClick(EventArgs.Empty);
            }
        }

        private void maxMinButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnMaxMinClick(EventArgs.Empty);
            }
        }

        private void dockOrientationButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnDockOrientationClick(EventArgs.Empty);
            }
        }

        private void zoomInButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnZoomInClick(EventArgs.Empty);
            }
        }

        private void stepBackButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnStepBackClick(EventArgs.Empty);
            }
        }
        #endregion
    }
}
