/*
 * Draws a check or error icon according to whether an actual value lies within a margin of its
 * optimal value, with a text label to the right that highlights on hover. OnPaint renders the icon
 * into a square bitmap sized to the smaller side of the control and, through DrawOk or DrawNotOk,
 * also sets the label colour, so SetHighlight invalidates the control to refresh both. Hover over
 * the control and hover over the label are tracked separately, and a click on the label is raised
 * as a click on the control. Setting Label resizes the control to fit icon and text.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Windows.Forms;
    using DraneTia.CytaDor.Controls.PUScorecard.Controls.Configuration;
    using DraneTia.CytaDor.Controls.PUScorecard.Data;

    public class TrafficLight : Control
    {
        private bool _highlight;
        private bool _hover;
        /// <summary>
        /// Kept apart from _hover because moving the pointer from the control onto its child label
        /// raises MouseLeave on the control; the highlight stays on while either is true.
        /// </summary>
        private bool _hover_text;

        private static int ICON_HEIGHT = 25;

        private TrafficLightProperties _properties;

        private Label _label;

        public TrafficLight()
        {
            this.Initialize();
        }

        public TrafficLight(TrafficLightProperties properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            _properties = properties;
            this.Initialize();
        }

        public double ActualValue { get; set; }

        public double OptimalValue { get; set; }

        public double OptimalMargin { get; set; }

        public KpiDirection Direction { get; set; }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // The label's font is kept in step, since SetHighlight derives its bold variants
                // from the label's current font.
                _label.Font = value;
                base.Font = value;
            }
        }

        public string Label
        {
            get
            {
                return _label.Text;
            }

            set
            {
                _label.Text = value;
                this.ResizePanel();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            int iconSize = Math.Min(this.Width, this.Height);
            using (var icon = new Bitmap(iconSize, iconSize))
            {
                // One pixel smaller than the bitmap so the icon's right and bottom edges stay
                // inside it.
                Rectangle area = new Rectangle(0, 0, icon.Width - 1, icon.Height - 1);
                this.DrawIcon(Graphics.FromImage(icon), area);
                // The label goes 5 pixels right of the icon and is centred vertically; in a 25
                // pixel tall control it sits at x 30.
                _label.Location = new Point(iconSize + 5, (this.Height - _label.Height) / 2);
                e.Graphics.DrawImage(icon, 0, 0);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            this.SetHighlight();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            this.SetHighlight();
            base.OnMouseLeave(e);
        }

        private void ResizePanel()
        {
            // Width is 25 pixels plus the label width and height is at least 25, so a 60 x 15
            // label gives an 85 x 25 control.
            _label.Location = new Point(ICON_HEIGHT, _label.Location.Y);
            this.Width = _label.Location.X + _label.Width;
            this.Height = Math.Max(ICON_HEIGHT, _label.Height);
        }

        private void Initialize()
        {
            if (_properties == null)
            {
                _properties = new TrafficLightProperties();
            }

            _label = new Label();
            this.Controls.Add(_label);
            // Starts outside the visible area until ResizePanel or OnPaint moves it.
            _label.Location = new Point(100, -100);
            _label.Text = string.Empty;
            _label.AutoSize = true;
            _label.Font = _properties.Font;
            _label.MouseEnter += delegate(object o, EventArgs ev)
            {
                _hover_text = true;
                this.SetHighlight();
            };
            _label.MouseLeave += delegate(object o, EventArgs ev)
            {
                _hover_text = false;
                this.SetHighlight();
            };
            // Forwarded so clicking the text behaves like clicking the light.
            _label.Click += delegate(object o, EventArgs ev)
            {
                this.OnClick(ev);
            };
        }

        private void SetHighlight()
        {
            // The label is bold in both states; the underline marks the highlight.
            _highlight = _hover || _hover_text;
            if (_highlight)
            {
                _label.Font = new Font(_label.Font, FontStyle.Bold | FontStyle.Underline);
            }
            else
            {
                _label.Font = new Font(_label.Font, FontStyle.Bold);
            }

            // A repaint is needed because the label colour is only set while the icon is drawn.
            this.Invalidate();
        }

        private void DrawIcon(Graphics g, Rectangle area)
        {
            SmoothingMode oldMode = g.SmoothingMode;
            try
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                if (this.IsOk() == true)
                {
                    this.DrawOk(g, area);
                }
                else
                {
                    this.DrawNotOk(g, area);
                }
            }
            finally
            {
                g.SmoothingMode = oldMode;
            }
        }

        private bool IsOk()
        {
            // The margin's sign is ignored. Higher-is-better: optimal 90 with margin -5 is OK only
            // above 85; lower-is-better: optimal 10 with margin 2 is OK only below 12; the bound
            // itself counts as not OK.
            double absMargin = Math.Abs(OptimalMargin);
            switch (this.Direction)
            {
                case KpiDirection.HigherIsBetter:
                    double okValue = this.OptimalValue - absMargin;
                    return ActualValue > okValue;

                case KpiDirection.LowerIsBetter:
                    okValue = OptimalValue + absMargin;
                    return ActualValue < okValue;
                default:
                    // Any other direction throws while painting.
                    throw new System.InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "Direction {0} is invalid", this.Direction));
            }
        }

        private void DrawOk(Graphics g, Rectangle area)
        {
            g.DrawImage(Icons.Check, area);
            if (_highlight == true)
            {
                // The OK colour from the properties applies only while highlighted; otherwise the
                // label uses the normal text colour.
                _label.ForeColor = _properties.OkColor;
            }
            else
            {
                _label.ForeColor = SystemColors.ControlText;
            }
        }

        private void DrawNotOk(Graphics g, Rectangle area)
        {
            g.DrawImage(Icons.Error, area);
            if (_highlight == true)
            {
                _label.ForeColor = _properties.NotOkColor;
            }
            else
            {
                _label.ForeColor = SystemColors.ControlText;
            }
        }
    }
}
