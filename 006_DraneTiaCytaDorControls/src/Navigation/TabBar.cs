using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DraneTia.CytaDor.Controls.Properties;

namespace DraneTia.CytaDor.Controls.Navigation
{
    /// <summary>
    /// Hosts a row of <see cref="Tab"/> controls: creates and lays them out, keeps one tab
    /// active, reorders them on drag and drop, closes them from their close button and scrolls
    /// them with previous/next buttons when they do not fit.
    /// </summary>
    public class TabBar : Control
    {
        #region Fields (6)

        const int ScrollButtonSize = 16;

        readonly List<Tab> _tabs = new List<Tab>();
        readonly ReadOnlyTabList _readOnlyTabs;
        readonly HoverImageButton _previousButton = new HoverImageButton();
        readonly HoverImageButton _nextButton = new HoverImageButton();

        /// <summary>Index of the first tab shown; the tabs before it are scrolled out.</summary>
        int _firstVisible;
        bool _showCloseButton = true;
        string _closeButtonToolTipText;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="TabBar"/> class
        /// </summary>
        public TabBar()
        {
            _readOnlyTabs = new ReadOnlyTabList(_tabs);

            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Height = Tab.TabHeight;
            Dock = DockStyle.Top;

            _previousButton.Image = Resources.MoveTabLeft;
            _previousButton.Size = new Size(ScrollButtonSize, ScrollButtonSize);
            _previousButton.MouseClick += previousButton_MouseClick;
            _nextButton.Image = Resources.MoveTabRight;
            _nextButton.Size = new Size(ScrollButtonSize, ScrollButtonSize);
            _nextButton.MouseClick += nextButton_MouseClick;

            Controls.Add(_previousButton);
            Controls.Add(_nextButton);
            LayoutTabs();
        }

        #endregion Constructors

        #region Properties (8)

        /// <summary>Gets the tabs in display order</summary>
        public ReadOnlyTabList Tabs
        {
            get { return _readOnlyTabs; }
        }

        /// <summary>Gets the number of tabs</summary>
        public int TabCount
        {
            get { return _tabs.Count; }
        }

        /// <summary>Gets the active tab, or <see langword="null"/> when no tab is active</summary>
        public Tab ActiveTab
        {
            get { return _tabs.Find(t => t.Active); }
        }

        /// <summary>
        /// Gets or sets the active tab by page order; -1 when no tab is active. Setting a page
        /// order that no tab has leaves no tab active.
        /// </summary>
        public int ActivePageOrder
        {
            get
            {
                Tab active = ActiveTab;
                return active == null ? -1 : active.PageOrder;
            }
            set
            {
                Tab tab = _tabs.Find(t => t.PageOrder == value);

                if (tab != null)
                {
                    ActivateTab(tab);
                }
                else
                {
                    _tabs.ForEach(t => t.Active = false);
                }
            }
        }

        /// <summary>Tooltip text for the button that scrolls to the previous tab</summary>
        public string PreviousToolTipText
        {
            get { return _previousButton.ToolTipText; }
            set { _previousButton.ToolTipText = value; }
        }

        /// <summary>Tooltip text for the button that scrolls to the next tab</summary>
        public string NextToolTipText
        {
            get { return _nextButton.ToolTipText; }
            set { _nextButton.ToolTipText = value; }
        }

        /// <summary>Gets or sets whether the tabs show their close button</summary>
        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set
            {
                _showCloseButton = value;
                _tabs.ForEach(t => t.CloseButtonVisible = value);
            }
        }

        /// <summary>Tooltip text for the close button of every tab</summary>
        public string CloseButtonToolTipText
        {
            get { return _closeButtonToolTipText; }
            set
            {
                _closeButtonToolTipText = value;
                _tabs.ForEach(t => t.CloseButtonToolTipText = value);
            }
        }

        #endregion Properties

        #region Delegates and Events (2)

        /// <summary>Occurs when the user clicks a tab; the tab is active by then</summary>
        public event EventHandler<TabClickedEventArgs> TabClicked;

        /// <summary>Occurs when the user closed a tab with its close button; the tab is removed by then</summary>
        public event EventHandler<TabClickedEventArgs> TabClosed;

        #endregion Delegates and Events

        #region Methods

        /// <summary>Adds an empty tab at the end</summary>
        public Tab AddTab()
        {
            Tab tab = new Tab();
            tab.TabBar = this;
            tab.Position = _tabs.Count;
            tab.CloseButtonVisible = _showCloseButton;
            tab.CloseButtonToolTipText = _closeButtonToolTipText;
            tab.MouseClick += tab_MouseClick;
            tab.CloseClick += tab_CloseClick;

            _tabs.Add(tab);
            Controls.Add(tab);
            LayoutTabs();
            return tab;
        }

        /// <summary>Adds a tab with a caption for the host page with the given page order</summary>
        public Tab AddTab(string caption, int pageOrder)
        {
            Tab tab = AddTab();
            tab.Text = caption;
            tab.PageOrder = pageOrder;
            LayoutTabs();
            return tab;
        }

        /// <summary>Makes a tab the active one, deactivating the others, and scrolls it into view</summary>
        public void ActivateTab(Tab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }

            // The old tab is deactivated first, so the Deactivated handlers run before Activated.
            foreach (Tab other in _tabs)
            {
                if (other != tab)
                {
                    other.Active = false;
                }
            }

            tab.Active = true;
            ScrollIntoView(tab);
        }

        /// <summary>Deactivates a tab</summary>
        public void DeactivateTab(Tab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }

            tab.Active = false;
        }

        /// <summary>Finds a tab by its <see cref="Control.Name"/> (case-insensitive); null when none has it</summary>
        public Tab FindTabByName(string name)
        {
            return _tabs.Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Moves a tab to a position; the tabs in between shift by one</summary>
        public void SetTabPosition(Tab tab, int position)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }

            if (!_tabs.Remove(tab))
            {
                return;
            }

            position = Math.Max(0, Math.Min(position, _tabs.Count));
            _tabs.Insert(position, tab);
            LayoutTabs();
        }

        /// <summary>Removes a tab and disposes it</summary>
        public void RemoveTab(Tab tab)
        {
            if (tab == null || !_tabs.Remove(tab))
            {
                return;
            }

            Controls.Remove(tab);
            tab.Dispose();
            LayoutTabs();
        }

        /// <summary>Removes all tabs</summary>
        public void CloseTabs()
        {
            while (_tabs.Count > 0)
            {
                RemoveTab(_tabs[_tabs.Count - 1]);
            }
        }

        /// <summary>Lays the tabs out again after a tab's caption or font was changed</summary>
        public void FormatTab(Tab tab)
        {
            if (tab == null)
            {
                throw new ArgumentNullException("tab");
            }

            LayoutTabs();
            tab.Invalidate();
        }

        /// <summary>
        /// Replaces the tabs by the spec that <see cref="ModernTabStrip.SyncTabs"/> reads (entries
        /// split by U+0002, page order, caption and an optional enabled flag split by U+0001).
        /// Tabs are kept by page order, so the active tab stays active while it is in the spec.
        /// </summary>
        public void SyncTabs(string spec)
        {
            List<ModernTabStrip.TabInfo> desired = ModernTabStrip.ParseTabSpec(spec);

            foreach (Tab tab in _tabs.ToArray())
            {
                if (!desired.Exists(d => d.PageOrder == tab.PageOrder))
                {
                    RemoveTab(tab);
                }
            }

            for (int i = 0; i < desired.Count; i++)
            {
                Tab tab = _tabs.Find(t => t.PageOrder == desired[i].PageOrder)
                    ?? AddTab(desired[i].Caption, desired[i].PageOrder);
                tab.Text = desired[i].Caption;
                tab.Enabled = desired[i].Enabled;
                _tabs.Remove(tab);
                _tabs.Insert(Math.Min(i, _tabs.Count), tab);
            }

            LayoutTabs();
        }

        /// <summary>Paints the bar's backdrop behind a tab, in the tab's coordinates</summary>
        internal void PaintTabBackground(Graphics graphics, int x, int width)
        {
            using (Brush back = new SolidBrush(NavigationColors.Surface3))
            {
                graphics.FillRectangle(back, x, 0, width, Height);
            }
        }

        /// <summary>Paints the backdrop and the line below the tabs</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            PaintTabBackground(e.Graphics, 0, Width);

            using (Pen line = new Pen(NavigationColors.TabOutline))
            {
                e.Graphics.DrawLine(line, 0, Height - 1, Width, Height - 1);
            }
        }

        /// <summary>Lays the tabs out again for the new width</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutTabs();
        }

        /// <summary>Places the tabs from the first visible one on and shows the scroll buttons when they do not fit</summary>
        void LayoutTabs()
        {
            int total = Tab.TabLeftPadding;
            _tabs.ForEach(t => total += t.PreferredWidth + Tab.TabGap);

            bool scrolling = total > Width;
            int right = scrolling ? Width - 2 * ScrollButtonSize - 4 : Width;
            _firstVisible = scrolling ? Math.Max(0, Math.Min(_firstVisible, _tabs.Count - 1)) : 0;

            int x = Tab.TabLeftPadding;

            for (int i = 0; i < _tabs.Count; i++)
            {
                Tab tab = _tabs[i];
                tab.Position = i;
                tab.Visible = i >= _firstVisible;

                if (tab.Visible)
                {
                    tab.SetBounds(x, 0, tab.PreferredWidth, Height);
                    x += tab.Width + Tab.TabGap;
                }
            }

            int buttonTop = Tab.TabTopPadding + (Height - Tab.TabTopPadding - ScrollButtonSize) / 2;
            _previousButton.Visible = scrolling;
            _nextButton.Visible = scrolling;
            _previousButton.Enabled = _firstVisible > 0;
            _nextButton.Enabled = x - Tab.TabGap > right;
            _previousButton.Location = new Point(right + 2, buttonTop);
            _nextButton.Location = new Point(right + 2 + ScrollButtonSize, buttonTop);
            _previousButton.BringToFront();
            _nextButton.BringToFront();
            Invalidate();
        }

        /// <summary>Scrolls the tabs so that a tab is in view</summary>
        void ScrollIntoView(Tab tab)
        {
            int index = _tabs.IndexOf(tab);

            if (index < _firstVisible)
            {
                _firstVisible = index;
                LayoutTabs();
            }

            while (_nextButton.Visible && _firstVisible < index && tab.Right > _previousButton.Left)
            {
                _firstVisible++;
                LayoutTabs();
            }
        }

        void previousButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _firstVisible > 0)
            {
                _firstVisible--;
                LayoutTabs();
            }
        }

        void nextButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _nextButton.Enabled)
            {
                _firstVisible++;
                LayoutTabs();
            }
        }

        void tab_MouseClick(object sender, MouseEventArgs e)
        {
            Tab tab = (Tab)sender;

            if (e.Button != MouseButtons.Left || !tab.Enabled)
            {
                return;
            }

            ActivateTab(tab);

            EventHandler<TabClickedEventArgs> eh = TabClicked;

            if (eh != null)
            {
                eh(this, new TabClickedEventArgs(tab.PageOrder));
            }
        }

        void tab_CloseClick(object sender, EventArgs e)
        {
            Tab tab = (Tab)sender;
            int pageOrder = tab.PageOrder;

            RemoveTab(tab);

            EventHandler<TabClickedEventArgs> eh = TabClosed;

            if (eh != null)
            {
                eh(this, new TabClickedEventArgs(pageOrder));
            }
        }

        #endregion Methods
    }
}
