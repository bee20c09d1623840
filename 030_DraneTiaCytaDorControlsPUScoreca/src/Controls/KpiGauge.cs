/*
 * Builds a block-style KPI view: a top-docked panel with the description and formatted full value,
 * above a Gauge fed once from the definition. An incomplete definition shows the warning label
 * instead. Each Resize runs SetSizes, which re-centres the labels and fits the largest centred
 * square gauge below the panel, then repaints the gauge. Clicks on the gauge and labels are raised
 * as this control's Click.
 */
using DraneTia.CytaDor.Controls.PUScorecard.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    public class KpiGauge : KpiControl
    {
        #region Fields

        Gauge _gauge;
        Panel _labelPanel;
        Label _descriptionLabel;
        Label _valueLabel;

        #endregion

        public KpiGauge(KpiDefinition definition)
        {
            if (definition == null)
                throw new ArgumentNullException(nameof(definition));

            this.Definition = definition;
            this.Display = DisplayType.Block;

            if (definition.IsComplete())
                SetGauge();
            else
                SetWarning();
        }


        /// <summary>
        /// Does nothing when the warning is shown, because no gauge is created in that case.
        /// </summary>
        public void ControlResized(object sender, EventArgs e)
        {
            if (this._gauge == null)
                return;

            SetSizes();

            this._gauge.Invalidate();
        }

        /// <summary>
        /// Clean up before disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_labelPanel != null)
                {
                    _labelPanel.Dispose();
                    _labelPanel = null;
                }

                if (_gauge != null)
                {
                    _gauge.Dispose();
                    _gauge = null;
                }
            }
            base.Dispose(disposing);
        }


        #region GAUGE

        private void SetGauge()
        {
            // The labels are added before the gauge, and SetChildIndex below moves the panel to
            // index 1, behind the gauge at index 0.
            SetLabel();

            _gauge = new Gauge();
            Controls.Add(_gauge);

            // The values are copied once here, so later changes to the definition do not reach the
            // gauge.
            _gauge.ActualValue = this.Definition.ActualValue;
            _gauge.OptimalValue = this.Definition.GetOptimalValue();
            _gauge.OptimalMargin = this.Definition.GetOptimalMarginValue();
            _gauge.Direction = this.Definition.Direction;
            _gauge.TrendDirection = this.Definition.TrendDirection;

            _gauge.Name = Definition.Id + "_control";
            _gauge.Click += (o, ev) => OnClick(ev);

            Controls.SetChildIndex(_labelPanel, 1);
            Resize += this.ControlResized;
        }

        private void SetLabel()
        {
            _labelPanel = new Panel();
            Controls.Add(this._labelPanel);
            this._labelPanel.Dock = DockStyle.Top;

            _descriptionLabel = new Label();
            this._labelPanel.Controls.Add(this._descriptionLabel);
            this._descriptionLabel.Font = new Font("Arial", 10, FontStyle.Bold);
            this._descriptionLabel.Text = Definition.Description;
            this._descriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            this._descriptionLabel.AutoSize = true;
            this._descriptionLabel.Click += (o, ev) => OnClick(ev);

            _valueLabel = new Label();
            this._labelPanel.Controls.Add(this._valueLabel);
            this._valueLabel.Font = new Font("Arial", 10, FontStyle.Regular);
            this._valueLabel.Text = FormatFullValue();
            this._valueLabel.TextAlign = ContentAlignment.MiddleCenter;
            this._valueLabel.AutoSize = true;
            this._valueLabel.Click += (o, ev) => OnClick(ev);

            // This is only an initial height; SetSizes recomputes it from both labels on resize.
            this._labelPanel.Height += this._valueLabel.Height;
        }

        private void SetSizes()
        {
            int labelPanelHeight = _descriptionLabel.Height;

            _descriptionLabel.Top = 0;
            _descriptionLabel.Left = CalculateLeftForCenterposition(_descriptionLabel);

            if (_valueLabel != null)
            {
                // The height is the font's line height rounded up to whole pixels.
                _valueLabel.Height = (int)Math.Ceiling(this._valueLabel.Font.GetHeight());
                _valueLabel.Top = _descriptionLabel.Height;
                _valueLabel.Left = CalculateLeftForCenterposition(_valueLabel);
                labelPanelHeight += _valueLabel.Height;
            }

            _labelPanel.Height = labelPanelHeight;
            _labelPanel.Width = Width;

            // Example: 200×300 with a 40-pixel panel gives a 200-pixel square at y = 40 + (300 −
            // 40 − 200)/2 = 70.
            int squareSize = Math.Min(Width, Height - _labelPanel.Height);

            _gauge.Size = new Size(squareSize, squareSize);
            _gauge.Location = new Point((Width - squareSize) / 2, _labelPanel.Height + (Height - _labelPanel.Height - squareSize) / 2);
        }

        private string FormatFullValue()
        {
            // Adds group separators and always two decimals, with at least "0.00"; in en-US,
            // 1234567.891 becomes "1,234,567.89".
            return Definition.FullValue.ToString("###,###,##0.00", CultureInfo.CurrentCulture);
        }

        private int CalculateLeftForCenterposition(Control control)
        {
            // Example: width 200 and a label 80 wide gives a left edge of 60.
            return Width / 2 - control.Width / 2;
        }
        #endregion
    }
}
