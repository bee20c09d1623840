using System;
using System.Drawing;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Properties;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// Represents a tab in a <see cref="TabBar"/>
    /// </summary>
    public class Tab : ContainerControl
    {
        #region Fields (12)

        /// <summary>
        /// Drawing offsets below assume these values. The 6px top padding is space above the
        /// rounded body, and the 32px fade area is also reserved in the preferred width.
        /// </summary>
        internal const int TabHeight = 30;
        internal const int TabTopPadding = 6;
        internal const int TabGap = 2;
        internal const int TabLeftPadding = 8;
        internal const int MaximumTabWidth = 180;
        internal const int MinimumTabWidth = 70;
        internal const int CloseFadeArea = 32;

        bool _active;
        string _captionFull;

        // Close icon recolored to the accent color.
        static readonly Bitmap _closeIconActive = TintToAccent(Resources.CloseButton);

        string _captionTruncated;
        HoverImageButton _closeButton = new HoverImageButton();
        DragHelper _dragHelper = new DragHelper();

        int _position;
        TabBar _tabBar;
        ToolTip _toolTip = new ToolTip();

        bool _hovered;

        /// <summary>
        /// A value of -1 means the width has not been measured; any positive value is returned
        /// unchanged until the text changes.
        /// </summary>
        int _preferredWidthCache = -1;

        /// <summary><see cref="Font"/> + FontStyle.Bold, cached.</summary>
        Font _fontBold;

        Timer _hoverPollTimer;
        /// <summary>
        /// This re-entrancy guard keeps invalidating the child button from looping back into this
        /// handler.
        /// </summary>
        bool _invalidating = false;

        /// <summary>Recolors every pixel of an icon to the current accent color, preserving
        /// its alpha so the antialiased edges stay intact.</summary>
        static Bitmap TintToAccent(Image src)
        {
            // A null source gives a null icon, and assigning that leaves the close button with no
            // image.
            if (src == null) return null;
            Color accent = NavigationColors.AccentColor;
            Bitmap bmp = new Bitmap(src.Width, src.Height,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                // In this matrix, rows 0 to 2 discard the source RGB, row 3 copies alpha, and row
                // 4 adds the accent as a constant. Every pixel therefore becomes the accent at its
                // original opacity.
                System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix(
                    new float[][]
                    {
                        new float[] { 0, 0, 0, 0, 0 },
                        new float[] { 0, 0, 0, 0, 0 },
                        new float[] { 0, 0, 0, 0, 0 },
                        new float[] { 0, 0, 0, 1, 0 }, // alpha passes through
                        new float[] { accent.R / 255f, accent.G / 255f, accent.B / 255f, 0, 1 }
                    });
                using (System.Drawing.Imaging.ImageAttributes attrs =
                    new System.Drawing.Imaging.ImageAttributes())
                {
                    attrs.SetColorMatrix(matrix);
                    g.DrawImage(src, new Rectangle(0, 0, src.Width, src.Height),
                        0, 0, src.Width, src.Height, GraphicsUnit.Pixel, attrs);
                }
            }
            return bmp;
        }
        #endregion Fields 

        #region Constructors (1) 

        internal Tab()
        {
            // Double buffering together with full user painting stops flicker while the tab
            // redraws on hover.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

            Top = 0;
            Height = TabHeight;
            Width = MaximumTabWidth;

            // Default font
            Font = new Font("Segoe UI", 10f, FontStyle.Regular);

            // The button starts with the tinted icon, but the first hover update clears it unless
            // the pointer is over the tab.
            _closeButton.Image = _closeIconActive;
            // The close button draws no hover border of its own.
            _closeButton.ShowHoverBorder = false;
            // The button is placed 23px from the right edge of the initial 180px width. Its right
            // anchor keeps that offset as the width changes.
            _closeButton.Left = Width - 23;
            _closeButton.Height = 16;
            _closeButton.Width = 16;
            _closeButton.Top = 10;
            _closeButton.Anchor = AnchorStyles.Right;

            _closeButton.MouseClick += closeButton_MouseClick;
            _closeButton.MouseEnter += MouseChangedHandler;
            _closeButton.MouseLeave += MouseChangedHandler;

            Controls.Add(_closeButton);

            _dragHelper.DragStart += DragStart;
            // A separate drag helper child starts drags. It supplies this tab as the dragged data,
            // which OnDragEnter and OnDragDrop check for.
            Controls.Add(_dragHelper);

            AllowDrop = true;
        }

        #endregion Constructors 

        #region Properties (4) 

        /// <summary>
        /// Gets the <see cref="TabBar"/> that owns the tab
        /// </summary>
        public TabBar TabBar
        {
            get { return _tabBar; }
            internal set { _tabBar = value; }
        }

        /// <summary>
        /// Gets the position index of the tab inside of the owning <see cref="TabBar"/>
        /// </summary>
        public int Position
        {
            get { return _position; }
            internal set { _position = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this tab is the active tab
        /// </summary>
        public bool Active
        {
            get { return _active; }
            internal set
            {
                // Events fire only on an actual transition, so setting the same value again is
                // silent.
                bool changed = (_active != value);
                _active = value;

                if (changed)
                {
                    if (_active)
                    {
                        OnActivated(EventArgs.Empty);
                    }
                    else
                    {
                        OnDeactivated(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the mouse is over this tab
        /// </summary>
        public bool Hovered
        {
            get { return _hovered; }
        }

        /// <summary>
        /// Gets the tab's preferred width (cached): bold text width + 12px left padding +
        /// the close fade area, clamped to [MinimumTabWidth, MaximumTabWidth].
        /// </summary>
        internal int PreferredWidth
        {
            get
            {
                // A cached result is returned until OnTextChanged resets it. A font change does
                // not reset it.
                if (_preferredWidthCache > 0)
                {
                    return _preferredWidthCache;
                }

                string text = Text ?? string.Empty;
                Font font = _fontBold;
                bool disposeFont = false;

                // Measuring in bold keeps the width large enough for the active tab's caption,
                // which is drawn in bold.
                if (font == null)
                {
                    // No cached bold font yet: measure with a temporary bold copy.
                    font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                    disposeFont = true;
                }

                float textWidth;

                // A 1x1 bitmap supplies a Graphics object, so measuring works before a window
                // handle exists.
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    textWidth = graphics.MeasureString(text, font).Width;
                }

                if (disposeFont)
                {
                    font.Dispose();
                }

                // The total is text plus the 12px left inset plus the 32px fade area, clamped. For
                // example, 60.3px of text gives 61 + 12 + 32 = 105. An empty caption gives 44,
                // which is raised to 70.
                int preferred = (int)System.Math.Ceiling(textWidth) + 12 + CloseFadeArea;

                if (preferred < MinimumTabWidth)
                {
                    preferred = MinimumTabWidth;
                }

                if (preferred > MaximumTabWidth)
                {
                    preferred = MaximumTabWidth;
                }

                _preferredWidthCache = preferred;

                return preferred;
            }
        }

        /// <summary>
        /// Gets or sets the page order of the host page that the tab stands for
        /// </summary>
        public int PageOrder { get; set; }

        /// <summary>
        /// Shows or hides the close button (set by the owning <see cref="TabBar"/>)
        /// </summary>
        internal bool CloseButtonVisible
        {
            get { return _closeButton.Visible; }
            set { _closeButton.Visible = value; }
        }

        /// <summary>
        /// Tooltip text for the close button
        /// </summary>
        public string CloseButtonToolTipText
        {
            get { return _closeButton.ToolTipText; }
            set { _closeButton.ToolTipText = value; }
        }
        #endregion Properties 

        #region Delegates and Events (4) 

        /// <summary>
        /// Occurs when the close button is clicked
        /// </summary>
        public event EventHandler CloseClick;

        /// <summary>
        /// Occurs when the tab is deactivated
        /// </summary>
        public event EventHandler Deactivated;

        /// <summary>
        /// Occurs when the tab is activated
        /// </summary>
        public event EventHandler Activated;

        #endregion Delegates and Events 

        #region Methods (13)

        // Protected Methods (9)

        /// <summary>
        /// Raises the <see cref="CloseClick"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected virtual void OnCloseClick(EventArgs e)
        {
            EventHandler eh = CloseClick;

            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Deactivated"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected virtual void OnDeactivated(EventArgs e)
        {
            EventHandler eh = Deactivated;

            if (eh != null)
            {
                eh(this, e);
            }

            // The close icon is refreshed after the handlers run, so a handler that changes hover
            // state is reflected.
            UpdateInActiveImage();
        }

        /// <summary>
        /// Raises the <see cref="Activated"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected virtual void OnActivated(EventArgs e)
        {
            EventHandler eh = Activated;

            if (eh != null)
            {
                eh(this, e);
            }

            UpdateActiveImage();
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseEnter"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            UpdateHoverState();
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseLeave"/> event
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            UpdateHoverState();
        }

        void DragStart(object sender, DragStartEventArgs e)
        {
            e.Data = this;
            e.DragDropEffects = DragDropEffects.Move;
        }

        /// <summary>
        /// Raises the <see cref="Control.DragEnter"/> event
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data</param>
        /// <exception cref="ArgumentNullException"><paramref name="e"/> is <see langword="null"/></exception>
        protected override void OnDragEnter(DragEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Only data of this exact runtime type is accepted, so a tab subclass does not accept
            // drops of plain tabs, and plain tabs do not accept drops of a subclass.
            if (e.Data.GetDataPresent(GetType()))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.DragDrop"/> event
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data</param>
        /// <exception cref="ArgumentNullException"><paramref name="e"/> is <see langword="null"/></exception>
        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            Tab tab = e.Data.GetData(GetType()) as Tab;

            if (tab == null)
            {
                return;
            }

            // The dropped tab takes this tab's position. TabBar must be set by this point,
            // otherwise this throws.
            TabBar.SetTabPosition(tab, Position);
        }

        /// <summary>
        /// Raises the <see cref="Control.PaintBackground"/> event
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data</param>
        /// <exception cref="ArgumentNullException"><paramref name="e"/> is <see langword="null"/></exception>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Nothing to paint when there is no size.
            if (Width <= 0 || Height <= 0)
            {
                // A zero-sized tab skips painting, which also avoids building degenerate arc
                // paths.
                return;
            }

            // Paint the tab bar's background behind the tab, then the tab itself.
            TabBar.PaintTabBackground(e.Graphics, 0, Width);

            // The tab body is drawn in the background pass, so OnPaint only adds text and the fade
            // on top.
            DrawTab(e.Graphics);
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

            // The caption stays null until the first UpdateCaption, which runs on a size or text
            // change, so before that nothing is drawn.
            if (_captionFull == null)
            {
                return;
            }

            // Label color, font and fade color depend on the tab state.
            Color labelColor;
            Font labelFont;
            Color fadeColor;

            if (Active)
            {
                labelColor = NavigationColors.AccentColor;

                // The bold font is created lazily and kept until dispose. It follows the font in
                // use at creation, not later font changes.
                if (_fontBold == null)
                {
                    _fontBold = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                }

                labelFont = _fontBold;
                fadeColor = NavigationColors.TabActiveBg;
            }
            else if (Hovered)
            {
                labelColor = NavigationColors.Text2;
                labelFont = Font;
                fadeColor = NavigationColors.AccentSoft;
            }
            else
            {
                labelColor = NavigationColors.TextMuted;
                labelFont = Font;
                fadeColor = NavigationColors.Surface2;
            }

            // Restore afterward so mutating the shared Graphics doesn't leak a clip rect into
            // the base-class paint pass.
            System.Drawing.Drawing2D.GraphicsState savedState = e.Graphics.Save();

            try
            {
                // Clip to the tab body: rounded top corners, square bottom, the same shape
                // DrawTab() fills.
                int x0 = 0;
                int x1 = Width - 1;
                int top = TabTopPadding;
                int bottom = Height;
                int r = 10;

                using (System.Drawing.Drawing2D.GraphicsPath tabPath =
                    new System.Drawing.Drawing2D.GraphicsPath())
                {
                    tabPath.AddArc(x0, top, r, r, 180f, 90f);                   // TL corner
                    tabPath.AddArc(x1 - r, top, r, r, 270f, 90f);               // TR corner
                    tabPath.AddLine(x1, top + r / 2, x1, bottom);
                    tabPath.AddLine(x1, bottom, x0, bottom);
                    tabPath.CloseFigure();

                    e.Graphics.SetClip(tabPath);
                }

                e.Graphics.TextRenderingHint =
                    System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                string visibleText = _captionTruncated ?? _captionFull;

                using (Brush labelBrush = new SolidBrush(labelColor))
                {
                    // Only the height of "X" is used, to centre a single line vertically within
                    // the area below the top padding.
                    SizeF textSize = e.Graphics.MeasureString("X", labelFont);
                    float textY = TabTopPadding + (Height - TabTopPadding) / 2f - textSize.Height / 2f;

                    // The text begins 12px in, which matches the inset assumed by UpdateCaption
                    // and PreferredWidth.
                    e.Graphics.DrawString(visibleText, labelFont, labelBrush,
                        new PointF(12f, textY));
                }

                // Hover gradient fade before the close button: overlay the background color so
                // the text ends in a fade instead of colliding with the button.
                if (Hovered)
                {
                    const int FadeWidth = CloseFadeArea;
                    int fadeRight = Width - 2;
                    int fadeLeft = fadeRight - FadeWidth;
                    // The fade runs from the top padding downward, one pixel lower and shorter on
                    // inactive tabs, so it does not paint over the outline and the bottom edge. On
                    // the active tab it stops 2px above the bottom, at the accent bar.
                    int fadeTop = TabTopPadding + (Active ? 0 : 1);
                    int fadeBottom = Active ? Height - 2 : Height - 1;

                    // On a tab narrower than 34px the fade starts at x = 0 rather than off the
                    // left edge.
                    if (fadeLeft < 0) fadeLeft = 0;

                    Rectangle fadeRect = new Rectangle(fadeLeft, fadeTop,
                        fadeRight - fadeLeft, fadeBottom - fadeTop);

                    if (fadeRect.Width > 0 && fadeRect.Height > 0)
                    {
                        // The stops are built explicitly instead of relying on the two-color
                        // constructor's implicit 50% mid.
                        using (System.Drawing.Drawing2D.LinearGradientBrush fadeBrush =
                            new System.Drawing.Drawing2D.LinearGradientBrush(
                                new Point(fadeRect.Left, 0),
                                new Point(fadeRect.Right, 0),
                                Color.FromArgb(0, fadeColor),
                                fadeColor))
                        {
                            System.Drawing.Drawing2D.ColorBlend blend =
                                new System.Drawing.Drawing2D.ColorBlend();
                            blend.Colors = new Color[]
                            {
                                Color.FromArgb(0, fadeColor),
                                fadeColor,
                                fadeColor
                            };
                            // Fade-in spans 14px (expressed as a fraction so it never exceeds
                            // the fade area).
                            blend.Positions = new float[]
                                { 0f, System.Math.Min(1f, 14f / System.Math.Max(1, fadeRect.Width)), 1f };
                            fadeBrush.InterpolationColors = blend;
                            e.Graphics.FillRectangle(fadeBrush, fadeRect);
                        }
                    }
                }
            }
            finally
            {
                e.Graphics.Restore(savedState);
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.Invalidated"/> event
        /// </summary>
        /// <param name="e">An <see cref="InvalidateEventArgs"/> that contains the event data</param>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);

            if (!_invalidating)
            {
                _invalidating = true;
                // Invalidating the child on every repaint keeps its image in step with the tab's
                // hover and active state.
                _closeButton.Invalidate();
                _invalidating = false;
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.SizeChanged"/> event
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The caption is truncated again before the base raises SizeChanged, so handlers see
            // the updated text.
            UpdateCaption();

            // Keep the close button vertically centered below the top padding.
            _closeButton.Top = TabTopPadding + (Height - TabTopPadding) / 2 - _closeButton.Height / 2;

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.TextChanged"/> event
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data</param>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Only text changes reset the cache. Resizing leaves it as it is.
            _preferredWidthCache = -1; // must recompute since text changed

            UpdateCaption();
        }

        /// <summary>
        /// Releases the resources used by this object.
        /// </summary>
        /// <param name="disposing">
        /// When <see langword="true"/>, both managed and unmanaged resources are disposed;
        /// when <see langword="false"/>, only unmanaged resources are disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The shared static close icon is never disposed here, because every tab uses it.
            if (disposing)
            {
                if (_toolTip != null)
                {
                    _toolTip.Dispose();
                    _toolTip = null;
                }

                if (_closeButton != null)
                {
                    _closeButton.Dispose();
                    _closeButton = null;
                }

                if (_dragHelper != null)
                {
                    _dragHelper.Dispose();
                    _dragHelper = null;
                }

                if (_fontBold != null)
                {
                    _fontBold.Dispose();
                    _fontBold = null;
                }

                if (_hoverPollTimer != null)
                {
                    _hoverPollTimer.Stop();
                    // The timer is stopped and unhooked before disposal, so a queued Tick cannot
                    // reach a disposed tab.
                    _hoverPollTimer.Tick -= HoverPollTimer_Tick;
                    _hoverPollTimer.Dispose();
                    _hoverPollTimer = null;
                }
            }

            base.Dispose(disposing);
        }

        // Private Methods (3) 

        void DrawTab(Graphics graphics)
        {
            int x0 = 0;
            int x1 = Width - 1;
            int top = TabTopPadding;
            int bottom = Height;

            Color bgColor;

            if (Active)
            {
                bgColor = NavigationColors.TabActiveBg;
            }
            else if (Hovered)
            {
                bgColor = NavigationColors.AccentSoft;
            }
            else
            {
                bgColor = NavigationColors.Surface2;
            }

            // Anti-alias the rounded corners; the default smoothing mode staircases them.
            System.Drawing.Drawing2D.SmoothingMode previousSmoothingMode =
                graphics.SmoothingMode;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            try
            {
                const int FullRadius = 10;
                int r = FullRadius;
                using (System.Drawing.Drawing2D.GraphicsPath tabPath =
                    new System.Drawing.Drawing2D.GraphicsPath())
                {
                    // Rounded tab: arcs on TL and TR, square bottom.
                    tabPath.AddArc(x0, top, r, r, 180f, 90f);                   // TL arc (180..270)
                    tabPath.AddArc(x1 - r, top, r, r, 270f, 90f);               // TR arc (270..360)
                    // The right edge starts at half the radius below the top, which is where the
                    // 10px-box arc ends.
                    tabPath.AddLine(x1, top + FullRadius / 2, x1, bottom);      // right edge starts below arc
                    tabPath.AddLine(x1, bottom, x0, bottom);
                    tabPath.CloseFigure();

                    using (Brush backgroundBrush = new SolidBrush(bgColor))
                    {
                        graphics.FillPath(backgroundBrush, tabPath);
                    }
                }

                // Outline on non-active tabs (left, top and right edges).
                if (!Active)
                {
                    using (Pen borderPen = new Pen(NavigationColors.TabOutline, 1f))
                    using (System.Drawing.Drawing2D.GraphicsPath outlinePath =
                        new System.Drawing.Drawing2D.GraphicsPath())
                    {
                        // The outline is an open path that leaves out the bottom edge, so inactive
                        // tabs appear to merge into the strip beneath them.
                        outlinePath.AddLine(x0, bottom - 1, x0, top + FullRadius / 2);
                        outlinePath.AddArc(x0, top, r, r, 180f, 90f);
                        outlinePath.AddArc(x1 - r, top, r, r, 270f, 90f);
                        outlinePath.AddLine(x1, top + FullRadius / 2, x1, bottom - 1);
                        graphics.DrawPath(borderPen, outlinePath);
                    }
                }

                // The active tab carries a 2px accent bar flush with its bottom edge.
                if (Active)
                {
                    using (Brush accentBrush =
                        new SolidBrush(NavigationColors.AccentColor))
                    {
                        // The bar sits at the bottom 2px, inset by 1px on the left and running to
                        // the last column.
                        graphics.FillRectangle(accentBrush,
                            new Rectangle(x0 + 1, bottom - 2, Width - 2, 2));
                    }
                }
            }
            finally
            {
                graphics.SmoothingMode = previousSmoothingMode;
            }
        }

        void MouseChangedHandler(object sender, EventArgs e)
        {
            UpdateHoverState();
        }

        void closeButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OnCloseClick(e);
            }
        }

        void UpdateHoverState()
        {
            // Hit-testing includes children, so the tab stays hovered while the pointer is over
            // its close button.
            bool shouldBeHovered = Mouse.IsControlHit(this, true);
            bool changed = (shouldBeHovered != _hovered);

            _hovered = shouldBeHovered;

            if (Hovered)
            {
                _closeButton.Image = _closeIconActive;
                EnsureHoverPolling();
            }
            else
            {
                // Without hover the close icon is hidden, even on the active tab.
                _closeButton.Image = null;
                StopHoverPolling(); // no need to poll once we've confirmed we're not hovered
            }

            if (changed)
            {
                // A repaint happens only on an actual change, because timer ticks call this every
                // 150ms while hovered.
                Invalidate();
            }
        }


        /// <summary>Polls hover/leave while hovered — Control.MouseLeave can miss when the mouse
        /// leaves the tab over its own child close button, leaving the tab visually hovered.
        /// A brief timer re-check self-corrects within 150ms and only runs while hovered.</summary>
        void EnsureHoverPolling()
        {
            if (_hoverPollTimer == null)
            {
                _hoverPollTimer = new Timer();
                _hoverPollTimer.Interval = 150;
                _hoverPollTimer.Tick += HoverPollTimer_Tick;
            }

            if (!_hoverPollTimer.Enabled)
            {
                _hoverPollTimer.Start();
            }
        }

        void StopHoverPolling()
        {
            if (_hoverPollTimer != null && _hoverPollTimer.Enabled)
            {
                _hoverPollTimer.Stop();
            }
        }

        void HoverPollTimer_Tick(object sender, EventArgs e)
        {
            UpdateHoverState();
        }

        void UpdateCaption()
        {
            // A null Text clears both captions and all tooltips.
            if (Text == null)
            {
                _captionFull = string.Empty;
                _captionTruncated = string.Empty;

                if (_toolTip != null)
                {
                    _toolTip.RemoveAll();
                }

                return;
            }

            _captionFull = Text;
            _captionTruncated = Text;

            // Without a handle nothing can be measured, so the full text is kept until a later
            // size or text change.
            if (!IsHandleCreated)
            {
                return;
            }

            // Truncate to the tab width minus 12px left padding and a 4px gap.
            int availableWidth = Width - 12 - 4;
            if (availableWidth < 0) availableWidth = 0;

            Font measureFont = _fontBold;
            bool disposeFont = false;

            if (measureFont == null)
            {
                // No cached bold font yet: measure with a temporary bold copy.
                measureFont = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
                disposeFont = true;
            }

            try
            {
                using (Graphics graphics = Graphics.FromHwnd(Handle))
                {
                    SizeF fullSize = graphics.MeasureString(Text, measureFont);

                    if (fullSize.Width <= availableWidth)
                    {
                        _captionTruncated = Text;

                        if (_toolTip != null)
                        {
                            _toolTip.RemoveAll();
                        }
                    }
                    else
                    {
                        string truncated = Text;
                        string withEllipsis = Text;

                        // Characters are removed one at a time and the text is measured with "..."
                        // appended. If nothing fits, the result is just "...". The cost grows with
                        // caption length times measurement.
                        while (fullSize.Width > availableWidth && truncated.Length > 0)
                        {
                            truncated = truncated.Substring(0, truncated.Length - 1);
                            withEllipsis = string.Format(
                                System.Globalization.CultureInfo.InvariantCulture,
                                "{0}...",
                                truncated);
                            fullSize = graphics.MeasureString(withEllipsis, measureFont);
                        }

                        _captionTruncated = withEllipsis;

                        // Show the full caption as tooltip on both the tab and the close button.
                        if (_toolTip != null)
                        {
                            // A tooltip is set only when the caption is cut. A caption that fits
                            // removes all tooltips, including any set on the close button.
                            _toolTip.SetToolTip(this, Text);

                            if (_closeButton != null)
                            {
                                _toolTip.SetToolTip(_closeButton, Text);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (disposeFont)
                {
                    measureFont.Dispose();
                }
            }
        }
        void UpdateInActiveImage()
        {
            if (Hovered)
            {
                _closeButton.Image = _closeIconActive;
            }
            else
            {
                _closeButton.Image = null;
            }

            Invalidate();
        }

        void UpdateActiveImage()
        {
            // Activation alone does not change the icon: it follows hover, the same as in
            // UpdateInActiveImage.
            _closeButton.Image = Hovered ? _closeIconActive : null;

            Invalidate();
        }

        #endregion Methods 
    }
}
