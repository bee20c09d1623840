using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>Sizes supported by <see cref="ModernTabStrip"/>.</summary>
    public enum TabStripSize
    {
        /// <summary>Default size (27px high, 9.5pt Segoe UI).</summary>
        Large,
        /// <summary>Dense variant (26px high, 9pt Segoe UI).</summary>
        Small,
    }

    /// <summary>
    /// Custom-drawn horizontal tab strip with the modern top-underline treatment.
    ///
    /// Features:
    /// <list type="bullet">
    /// <item>Per-tab captions and enabled state, optionally synced from a packed spec string.</item>
    /// <item>A 240ms ease-out-cubic slide for the active underline that follows
    /// tab activations.</item>
    /// <item>Two sizes (<see cref="Size"/>).</item>
    /// </list>
    ///
    /// The strip emits <see cref="TabClicked"/> with the clicked tab's
    /// <see cref="TabClickedEventArgs.PageOrder"/>.
    /// </summary>
    public class ModernTabStrip : Control
    {
        private const int DefaultStripHeight = 27;
        private const int TabPaddingHorizontal = 14;
        private const int TabTopPadding = 1;
        private const int TabGap = 2;
        private const int TabLeftPadding = 8;
        private const int CornerRadius = 5;
        private const int ActiveUnderlineThickness = 2;
        private const int AnimationDurationMs = 240;
        private const int FrameIntervalMs = 16; // ~60fps

        private TabStripSize _size = TabStripSize.Large;

        private readonly List<TabInfo> _tabs = new List<TabInfo>();
        private int _activeIndex = -1;
        private int _hoveredIndex = -1;

        // Underline animation state.
        private float _indicatorX;      // current left edge of the active underline
        private float _indicatorWidth;  // current width of the active underline
        private float _animFromX, _animFromWidth;
        private float _animToX, _animToWidth;
        private DateTime _animStart;
        private bool _animating;
        private readonly Timer _animTimer;

        // Cached layout, invalidated on font/size/tab-set changes.
        private bool _layoutDone;

        /// <summary>Strip size — controls both the strip's height and font.</summary>
        public TabStripSize Size
        {
            get { return _size; }
            set
            {
                if (_size == value) return;
                _size = value;
                ApplySize();
            }
        }

        private void ApplySize()
        {
            if (_size == TabStripSize.Small)
            {
                this.Height = 26;
                // Each assignment creates a new Font, and OnFontChanged then invalidates the
                // layout as well.
                this.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            }
            else
            {
                this.Height = DefaultStripHeight;
                this.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            }
            _layoutDone = false;
            this.Invalidate();
        }

        /// <summary>Raised when the user clicks an enabled tab.</summary>
        public event EventHandler<TabClickedEventArgs> TabClicked;

        /// <summary>Creates a new tab strip with DraneTia's standard modern defaults applied.</summary>
        public ModernTabStrip()
        {
            this.DoubleBuffered = true;
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw,
                true);
            this.Height = DefaultStripHeight;
            this.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            this.BackColor = NavigationColors.Surface3;
            this.Dock = DockStyle.Fill;
            _animTimer = new Timer { Interval = FrameIntervalMs };
            _animTimer.Tick += OnAnimTick;
        }

        // --- Tab management ---

        /// <summary>Adds a tab to the strip. Order of additions determines order of display.</summary>
        public void AddTab(string caption, int pageOrder)
        {
            // A null caption is stored as "" so measuring and drawing never see null. Duplicate
            // page orders are not rejected.
            _tabs.Add(new TabInfo { Caption = caption ?? "", PageOrder = pageOrder });
            _layoutDone = false;
            this.Invalidate();
        }

        /// <summary>Returns whether a tab with the given page order is currently in the strip.</summary>
        public bool HasTab(int pageOrder)
        {
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i].PageOrder == pageOrder) return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the caption of an existing tab. Returns true when found, false
        /// when no tab with that page order is on the strip.
        /// </summary>
        public bool SetTabCaption(int pageOrder, string caption)
        {
            string resolved = caption ?? "";
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i].PageOrder != pageOrder) continue;
                // An unchanged caption reports success without forcing a relayout or repaint.
                if (_tabs[i].Caption == resolved) return true;
                _tabs[i].Caption = resolved;
                _layoutDone = false;
                this.Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the tab with the given page order if present. The active
        /// tab is cleared when it is removed so the underline doesn't
        /// reference a missing tile. Returns true if a tab was removed.
        /// </summary>
        public bool RemoveTab(int pageOrder)
        {
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i].PageOrder != pageOrder) continue;
                _tabs.RemoveAt(i);
                // Indexes past the removed tab shift down by one, so the active and hovered
                // indexes are adjusted to keep pointing at the same tabs. A removed active tab
                // clears the underline so it does not point at a missing tile.
                if (_activeIndex == i)
                {
                    _activeIndex = -1;
                    _indicatorX = 0f;
                    _indicatorWidth = 0f;
                    _animating = false;
                    _animTimer.Stop();
                }
                else if (_activeIndex > i)
                {
                    _activeIndex--;
                }
                if (_hoveredIndex == i)
                {
                    _hoveredIndex = -1;
                }
                else if (_hoveredIndex > i)
                {
                    _hoveredIndex--;
                }
                _layoutDone = false;
                this.Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the full tab list with the supplied spec.
        /// The spec is a list of <see cref="TabInfo"/>-shaped entries packed with
        /// two field-delimiter characters:
        /// <c>\x02</c> separates entries; <c>\x01</c> separates a tab's page-order
        /// from its caption, and optionally a third field carrying the enabled
        /// flag (<c>"0"</c> = disabled). A missing third field means enabled.
        /// The active tab is preserved by page order across the resync; if the
        /// new list no longer contains it, no tab is active. Skips the rebuild
        /// and animation reset when nothing has changed.
        /// </summary>
        public void SyncTabs(string spec)
        {
            var desired = ParseTabSpec(spec);

            // The strip is rebuilt only when order, caption or enabled state differs. An identical
            // spec returns early, which keeps a running underline slide going.
            if (desired.Count == _tabs.Count)
            {
                bool same = true;
                for (int i = 0; i < desired.Count; i++)
                {
                    if (_tabs[i].PageOrder != desired[i].PageOrder
                        || _tabs[i].Caption != desired[i].Caption
                        || _tabs[i].Enabled != desired[i].Enabled)
                    {
                        same = false;
                        break;
                    }
                }
                if (same) return;
            }

            // Active and hovered tabs are captured by page order before the list is replaced,
            // because indexes into the old list mean nothing in the new one.
            int activePageOrder = (_activeIndex >= 0 && _activeIndex < _tabs.Count) ? _tabs[_activeIndex].PageOrder : -1;
            int hoveredPageOrder = (_hoveredIndex >= 0 && _hoveredIndex < _tabs.Count) ? _tabs[_hoveredIndex].PageOrder : -1;

            _tabs.Clear();
            _tabs.AddRange(desired);

            _activeIndex = IndexOfPageOrder(activePageOrder);
            _hoveredIndex = IndexOfPageOrder(hoveredPageOrder);
            if (_activeIndex < 0)
            {
                _indicatorX = 0f;
                _indicatorWidth = 0f;
            }
            // Any slide in progress is cancelled, since its from/to coordinates refer to the old
            // layout. The active underline is repositioned by the next EnsureLayout.
            _animating = false;
            _animTimer.Stop();
            _layoutDone = false;
            this.Invalidate();
        }

        /// <summary>
        /// Parses a tab-spec string (page orders + captions) into a tab
        /// list. Entries are separated by U+0002, per-entry fields by U+0001.
        /// </summary>
        internal static List<TabInfo> ParseTabSpec(string spec)
        {
            List<TabInfo> result = new List<TabInfo>();
            if (string.IsNullOrEmpty(spec))
                return result;

            // Split keeps empty strings, so "\x02\x02" yields empty parts that the check below
            // discards. Duplicate page orders are kept, and lookups by page order then find only
            // the first of them.
            string[] parts = spec.Split('\u0002');
            for (int i = 0; i < parts.Length; i++)
            {
                // Empty entries are skipped, as from a trailing or doubled separator. An entry
                // with fewer than two fields or a non-integer page order is also dropped silently.
                if (parts[i].Length == 0) continue;
                string[] fields = parts[i].Split('\u0001');
                int order;
                if (fields.Length >= 2 && int.TryParse(fields[0], out order))
                {
                    result.Add(new TabInfo
                    {
                        PageOrder = order,
                        Caption = fields[1],
                        Enabled = fields.Length < 3 || fields[2] != "0"
                    });
                }
            }

            return result;
        }

        private int IndexOfPageOrder(int pageOrder)
        {
            // A negative page order is treated as "none", so −1 captured from a missing active or
            // hovered tab maps back to −1 without searching.
            if (pageOrder < 0) return -1;
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i].PageOrder == pageOrder) return i;
            }
            return -1;
        }

        /// <summary>Removes all tabs.</summary>
        public void Clear()
        {
            _tabs.Clear();
            _activeIndex = -1;
            _hoveredIndex = -1;
            _indicatorX = 0f;
            _indicatorWidth = 0f;
            _animating = false;
            _animTimer.Stop();
            _layoutDone = false;
            this.Invalidate();
        }

        /// <summary>Gets/sets the active tab by page order. Returns -1 if no match.</summary>
        public int ActivePageOrder
        {
            get
            {
                if (_activeIndex >= 0 && _activeIndex < _tabs.Count)
                    return _tabs[_activeIndex].PageOrder;
                return -1;
            }
            set
            {
                int idx = -1;
                for (int i = 0; i < _tabs.Count; i++)
                {
                    if (_tabs[i].PageOrder == value) { idx = i; break; }
                }
                // The animation is requested only when a tab was already active, so the first
                // activation snaps into place. An unknown page order gives idx −1, which clears
                // the underline through GetIndicatorTarget returning 0/0.
                SetActiveIndex(idx, animate: _activeIndex >= 0);
            }
        }

        private void SetActiveIndex(int index, bool animate)
        {
            // Setting the tab that is already active is a no-op, so it neither restarts the
            // animation nor repaints.
            if (index == _activeIndex) return;

            _activeIndex = index;
            EnsureLayout();

            float targetX, targetWidth;
            GetIndicatorTarget(_activeIndex, out targetX, out targetWidth);

            // A slide runs only when an underline is already visible (width > 0) and layout
            // succeeded; otherwise the underline is placed at once. The first activation from
            // "none" therefore never animates out of x=0.
            if (animate && _layoutDone && _indicatorWidth > 0f)
            {
                _animFromX = _indicatorX;
                _animFromWidth = _indicatorWidth;
                _animToX = targetX;
                _animToWidth = targetWidth;
                _animStart = DateTime.UtcNow;
                _animating = true;
                _animTimer.Start();
            }
            else
            {
                _indicatorX = targetX;
                _indicatorWidth = targetWidth;
                _animating = false;
                _animTimer.Stop();
            }
            this.Invalidate();
        }

        private void GetIndicatorTarget(int index, out float x, out float width)
        {
            if (index < 0 || index >= _tabs.Count)
            {
                x = 0; width = 0;
                return;
            }
            TabInfo info = _tabs[index];
            x = info.Bounds.Left;
            width = info.Bounds.Width;
        }

        private void OnAnimTick(object sender, EventArgs e)
        {
            // The timer can still deliver a tick after another path has cleared _animating, so it
            // is stopped here instead of moving the underline.
            if (!_animating)
            {
                _animTimer.Stop();
                return;
            }
            double ms = (DateTime.UtcNow - _animStart).TotalMilliseconds;
            // t is the elapsed fraction of the 240ms duration, capped at 1, so a late timer tick
            // lands exactly on the target. For example, 120ms gives t=0.5, eased 0.875, so the
            // underline has covered 87.5% of the distance.
            float t = (float)Math.Min(1.0, ms / AnimationDurationMs);
            float eased = EaseOutCubic(t);
            _indicatorX = _animFromX + (_animToX - _animFromX) * eased;
            _indicatorWidth = _animFromWidth + (_animToWidth - _animFromWidth) * eased;
            this.Invalidate();
            // The state is only cleared after the final frame at t=1 has been applied, which
            // guarantees the underline ends exactly at _animToX/_animToWidth.
            if (t >= 1f)
            {
                _animating = false;
                _animTimer.Stop();
            }
        }

        private static float EaseOutCubic(float t)
        {
            float u = 1f - t;
            // This eases out: fast at the start and flat at the end. f(0)=0 and f(1)=1, so the
            // endpoints match the from and to values.
            return 1f - (u * u * u);
        }

        // --- Layout ---

        /// <summary>
        /// Lazily computes tab rectangles. The text width is the wider of the
        /// regular and bold captions so the bounds fit the active (bold) rendering too.
        /// </summary>
        private void EnsureLayout()
        {
            if (_layoutDone) return;

            using (Graphics g = CreateGraphics())
            {
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                int x = TabLeftPadding;
                int stripH = this.Height;
                // The band above the tabs is max(1, height − 26), so tabs are at most 26px tall.
                // Large (27) gives a 1px band and 26px tabs; Small (26) also gives a 1px band
                // because of the floor, leaving 25px tabs.
                int tabBandH = Math.Max(1, stripH - 26);
                int tabH = stripH - tabBandH;
                SizeF probe = g.MeasureString("Wgyp", this.Font);
                int textH = (int)Math.Ceiling(probe.Height);
                int textTop = tabBandH + (tabH - textH) / 2;

                using (Font boldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold))
                {
                    foreach (TabInfo tab in _tabs)
                    {
                        SizeF regularSize = g.MeasureString(tab.Caption, this.Font);
                        SizeF boldSize = g.MeasureString(tab.Caption, boldFont);
                        // Bounds use the wider of the regular and bold widths, so the tab does not
                        // change size or shift its neighbours when it becomes active and its
                        // caption is drawn bold.
                        int textW = (int)Math.Ceiling(Math.Max(regularSize.Width, boldSize.Width));

                        int tabW = textW + (TabPaddingHorizontal * 2);
                        tab.Bounds = new Rectangle(x, 0, tabW, stripH);
                        tab.TextBounds = new Rectangle(x + TabPaddingHorizontal, textTop, textW, textH);
                        x += tabW + TabGap;
                    }
                }
            }
            _layoutDone = true;

            // The active indicator (if any) needs an immediate target applied so
            // the first paint shows it in the right place; a running slide keeps its course.
            if (_activeIndex >= 0 && !_animating)
            {
                GetIndicatorTarget(_activeIndex, out _indicatorX, out _indicatorWidth);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _layoutDone = false;
            // A resize rebuilds the layout and snaps the underline to the active tab, since the
            // old animation targets would no longer be valid for the new bounds.
            if (_activeIndex >= 0)
            {
                EnsureLayout();
                GetIndicatorTarget(_activeIndex, out _indicatorX, out _indicatorWidth);
                _animating = false;
                _animTimer.Stop();
            }
            this.Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _layoutDone = false;
            EnsureLayout();
            if (_activeIndex >= 0)
            {
                GetIndicatorTarget(_activeIndex, out _indicatorX, out _indicatorWidth);
            }
            this.Invalidate();
            // Update forces a synchronous paint so the first frame already shows the laid-out
            // tabs.
            this.Update();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Refresh in case captions changed during init.
                _layoutDone = false;
                EnsureLayout();
                if (_activeIndex >= 0)
                {
                    GetIndicatorTarget(_activeIndex, out _indicatorX, out _indicatorWidth);
                }
                this.Invalidate();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _layoutDone = false;
            this.Invalidate();
        }

        // --- Mouse ---

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            EnsureLayout();
            int hit = HitTest(e.Location);
            // Disabled tabs count as not hovered: they get no hover fill and no hand cursor.
            if (hit >= 0 && !_tabs[hit].Enabled)
                hit = -1;
            if (hit != _hoveredIndex)
            {
                _hoveredIndex = hit;
                this.Cursor = hit >= 0 ? Cursors.Hand : Cursors.Default;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoveredIndex != -1)
            {
                _hoveredIndex = -1;
                this.Cursor = Cursors.Default;
                this.Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
                return;

            EnsureLayout();
            int hit = HitTest(e.Location);
            // Clicks on the gaps between tabs or past the last tab hit nothing and raise no event.
            // Disabled tabs are also ignored.
            if (hit >= 0 && hit < _tabs.Count)
            {
                if (!_tabs[hit].Enabled)
                    return;
                TabClicked?.Invoke(this, new TabClickedEventArgs(_tabs[hit].PageOrder));
            }
        }

        private int HitTest(Point p)
        {
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i].Bounds.Contains(p)) return i;
            }
            return -1;
        }

        // --- Painting ---

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureLayout();

            Graphics g = e.Graphics;
            SmoothingMode previousSmoothing = g.SmoothingMode;
            TextRenderingHint previousText = g.TextRenderingHint;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            try
            {
                // Backdrop.
                using (Brush back = new SolidBrush(NavigationColors.Surface3))
                {
                    g.FillRectangle(back, this.ClientRectangle);
                }

                Color accent = NavigationColors.AccentColor;
                Color activeFore = NavigationColors.Text2;
                Color inactive = NavigationColors.TextMuted;
                // The disabled text colour is halfway between the muted text colour and the strip
                // background, so it fades toward the surface.
                Color disabledFore = MidColor(NavigationColors.TextMuted, NavigationColors.Surface3, 0.5f);

                // The tab band starts below any height beyond 26px.
                int tabBandH = Math.Max(1, this.Height - 26);
                int bottomY = this.Height;
                int r = CornerRadius;
                int d = r * 2;

                using (Font boldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold))
                using (StringFormat sf = new StringFormat
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.NoWrap,
                    Trimming = StringTrimming.EllipsisCharacter
                })
                {
                    // Tab backdrops with rounded tops. Active tab paints
                    // a lighter surface so the user gets secondary feedback the
                    // tab is current; the underline still does the primary work.
                    for (int i = 0; i < _tabs.Count; i++)
                    {
                        TabInfo tab = _tabs[i];

                        bool isDisabled = !tab.Enabled;
                        // A disabled tab is never drawn as active or hovered, even if its index
                        // matches one of them.
                        bool isActive = !isDisabled && (i == _activeIndex);
                        bool isHovered = !isDisabled && i == _hoveredIndex && !isActive;

                        int left = tab.Bounds.Left;
                        // Right is inclusive (Bounds.Right − 1) so the outline is drawn inside the
                        // tab's bounds instead of one pixel past them.
                        int right = tab.Bounds.Right - 1;

                        Color fill;
                        if (isActive)
                            fill = NavigationColors.TabActiveBg;
                        else if (isHovered)
                            fill = NavigationColors.AccentSoft;
                        else
                            fill = NavigationColors.Surface2;

                        // Rounded-top tab shape, square bottom — `radius=5` keeps
                        // the corner radius visually balanced with the rest of the
                        // modern surface language.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            // Two arcs of diameter 2×CornerRadius round only the top corners.
                            // Straight lines then square off the sides and bottom down to the
                            // strip's bottom edge.
                            path.AddArc(left, tabBandH, d, d, 180, 90);
                            path.AddArc(right - d, tabBandH, d, d, 270, 90);
                            path.AddLine(right, tabBandH + r, right, bottomY);
                            path.AddLine(right, bottomY, left, bottomY);
                            path.CloseFigure();
                            using (Brush fb = new SolidBrush(fill))
                                g.FillPath(fb, path);
                        }

                        // Outlined border (skipped for the active tab — the underline
                        // plus the lifted background already gives clear edges).
                        if (!isActive)
                        {
                            using (Pen p = new Pen(NavigationColors.TabOutline))
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                // The outline stops at bottomY − 1 and has no bottom segment, so
                                // the tabs stay open toward the content below.
                                path.AddLine(left, bottomY - 1, left, tabBandH + r);
                                path.AddArc(left, tabBandH, d, d, 180, 90);
                                path.AddArc(right - d, tabBandH, d, d, 270, 90);
                                path.AddLine(right, tabBandH + r, right, bottomY - 1);
                                g.DrawPath(p, path);
                            }
                        }

                        // Smoothing is reset before the text is drawn so only the tab shapes are
                        // anti-aliased.
                        g.SmoothingMode = SmoothingMode.Default;

                        Font drawFont;
                        Color textColor;
                        if (isDisabled)
                        {
                            drawFont = this.Font;
                            textColor = disabledFore;
                        }
                        else if (isActive)
                        {
                            drawFont = boldFont;
                            textColor = accent;
                        }
                        else if (isHovered)
                        {
                            drawFont = this.Font;
                            textColor = activeFore;
                        }
                        else
                        {
                            drawFont = this.Font;
                            textColor = inactive;
                        }

                        // Vertically centre the text within the tab band.
                        RectangleF textRect = new RectangleF(
                            tab.TextBounds.Left, tabBandH, tab.TextBounds.Width, bottomY - tabBandH);
                        using (Brush tb = new SolidBrush(textColor))
                            g.DrawString(tab.Caption, drawFont, tb, textRect, sf);
                    }

                    // Active tab — its 2px underline along the bottom edge, drawn from the animated
                    // _indicatorX/_indicatorWidth so it slides between tabs. It is drawn after
                    // every tab, so no backdrop painted later covers it on the way.
                    if (_activeIndex >= 0 && _activeIndex < _tabs.Count && _tabs[_activeIndex].Enabled)
                    {
                        using (Brush accentBrush = new SolidBrush(accent))
                        {
                            g.FillRectangle(accentBrush,
                                new RectangleF(_indicatorX, bottomY - ActiveUnderlineThickness,
                                    _indicatorWidth, ActiveUnderlineThickness));
                        }
                    }
                }
            }
            finally
            {
                g.SmoothingMode = previousSmoothing;
                // The caller's graphics settings are restored even if drawing throws.
                g.TextRenderingHint = previousText;
            }
        }

        private static Color MidColor(Color from, Color to, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            // Each channel is interpolated linearly and truncated. Alpha is dropped, so the result
            // is always opaque.
            int r = (int)(from.R + (to.R - from.R) * t);
            int g = (int)(from.G + (to.G - from.G) * t);
            int b = (int)(from.B + (to.B - from.B) * t);
            return Color.FromArgb(r, g, b);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_animTimer != null)
                {
                    _animTimer.Stop();
                    // The handler is detached before disposal so a tick already queued cannot
                    // touch a disposed control.
                    _animTimer.Tick -= OnAnimTick;
                    _animTimer.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // --- Internal models ---

        internal class TabInfo
        {
            public string Caption;
            public int PageOrder;
            public Rectangle Bounds;
            public Rectangle TextBounds;
            public bool Enabled = true;
        }
    }
}
