/*
 * Shows one KPI as a chart that can be switched between perspectives, a lookup filter and a data
 * type chosen in a strip of controls above it. The constructor builds a ChartDefinition from the
 * KpiDefinition and creates the side panel before the chart, because selecting the first
 * perspective there only records its code while the chart and its perspective title do not exist
 * yet. Every later change of perspective, filter or data type runs UpdateChart, which rebuilds the
 * chart from scratch: a perspective code with no filter gives a bar chart of ranged data, anything
 * else a line chart of plain graph data. An empty result shows the definition's warning text
 * instead.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DraneTia.CytaDor.Controls.PUScorecard.Data;

    public class PerspectiveChartControl : Control
    {
        private Chart _chart;
        private Panel _sidePanel;
        private KpiDefinition _kpiDefinition;
        private ChartDefinition _definition;
        private ChartBuilderBase _chartBuilder;
        private DraneTia.CytaDor.Controls.AVInput.Lookup _lookup;
        private ChartDataTypeSelector _dataTypeSelector;
        private string _perspectiveDescription = string.Empty;
        private Title _perspectiveTitle;

        public PerspectiveChartControl(KpiDefinition kpiDefinition)
        {
            if (kpiDefinition == null)
            {
                throw new ArgumentNullException("kpiDefinition");
            }

            _kpiDefinition = kpiDefinition;
            _definition = kpiDefinition.CreateChartDefinition();
            _definition.Description = kpiDefinition.Description;
            // Start with no perspective and a line chart; if perspectives exist, the first one is
            // applied while the side panel is built.
            _definition.PerspectiveCode = string.Empty;
            _definition.PerspectiveFilter = string.Empty;
            _definition.ChartType = ChartType.Line;

            this.TabStop = false;

            CreateSidePanel();
            CreateChartPanel();
        }

        /// <summary>
        /// Setting this also updates the perspective title and shows or hides it, so it may be set
        /// only after SetupBasicChart has created that title.
        /// </summary>
        private string PerspectiveDescription
        {
            get
            {
                return _perspectiveDescription;
            }

            set
            {
                _perspectiveDescription = value;
                _perspectiveTitle.Text = value;
                _perspectiveTitle.Visible = String.IsNullOrEmpty(value) ? false : true;
            }
        }

        /// <summary>
        /// Falls back to Kpi values while the selector has not been created.
        /// </summary>
        private ChartDataType DataType
        {
            get
            {
                return (_dataTypeSelector != null) ? _dataTypeSelector.DataType : ChartDataType.Kpi;
            }
        }

        private void CreateChartPanel()
        {
            _chart = new Chart();
            Controls.Add(_chart);
            _chart.TabStop = true;
            _chart.Dock = DockStyle.Fill;
            SetupBasicChart(_chart, _definition);
            UpdateChart();

            // Index 0 is the front of the z-order, which WinForms docks last, so the chart fills
            // the space left under the top-docked side panel.
            Controls.SetChildIndex(_chart, 0);

            // The first perspective's description is applied here because the selection made
            // earlier in PlaceViewChoices ran before the title existed.
            if (_kpiDefinition.GetPerspectives().Any())
            {
                PerspectiveDescription = _kpiDefinition.GetPerspectives().First().Description;
            }
        }

        protected void SelectedPerspectiveChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                throw new System.ArgumentNullException("sender");
            }

            if (e == null)
            {
                throw new System.ArgumentNullException("e");
            }

            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                // no filter in combobox
                PerspectiveDefinition perspective = comboBox.SelectedItem as PerspectiveDefinition;
                if (perspective != null)
                {
                    // Any filter from the previous perspective is cleared, so switching
                    // perspective shows the bar chart of ranged data until a new filter is
                    // entered.
                    _definition.PerspectiveFilter = string.Empty;
                    _definition.PerspectiveCode = perspective.Id;
                    // During construction the chart is still null, so only the code is stored and
                    // CreateChartPanel draws it later.
                    if (_chart != null)
                    {
                        UpdateChart();
                        PerspectiveDescription = perspective.Description;
                    }

                    if (_lookup != null)
                    {
                        // The lookup is usable only for perspectives that name a lookup object;
                        // otherwise its value is emptied.
                        _lookup.Enabled = string.IsNullOrEmpty(perspective.PerspectiveObject) ? false : true;
                        if (_lookup.Enabled)
                        {
                            RenewLookup(perspective);
                        }
                        else
                        {
                            _lookup.Value = string.Empty;
                        }
                    }
                }
            }
        }

        protected void PerspectiveFilterChanged(object sender, System.EventArgs e)
        {
            // The filter is stored upper-cased with the invariant culture, so 'north' and 'NORTH'
            // query the same data.
            _definition.PerspectiveFilter = _lookup.Value.ToUpper(CultureInfo.InvariantCulture);
            // The title is written directly rather than through PerspectiveDescription, so the
            // stored base description stays as it was and repeated filters give 'Region - NORTH'
            // instead of stacking onto the previous text.
            _perspectiveTitle.Text = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", PerspectiveDescription, _definition.PerspectiveFilter);
            UpdateChart();
        }

        private void DataTypeChanged(object sender, EventArgs e)
        {
            UpdateChart();
        }

        private void CreateSidePanel()
        {
            _sidePanel = new Panel();
            Controls.Add(_sidePanel);

            _sidePanel.Height = 35;
            _sidePanel.Dock = DockStyle.Top;
            // A fixed 35 pixel strip at the top, with the choices starting 50 pixels from the
            // left.
            _sidePanel.Padding = new Padding(50, 10, 0, 0);

            Controls.SetChildIndex(_sidePanel, 0);

            PlaceViewChoices(_sidePanel);
        }

        private void PlaceViewChoices(Panel choicesPanel)
        {
            // The data type selector is always added; the lookup and the perspective combo box
            // only when the KPI has perspectives.
            bool anyPerspectives = _kpiDefinition.GetPerspectives().Any();
            _dataTypeSelector = new ChartDataTypeSelector();
            choicesPanel.Controls.Add(_dataTypeSelector);

            if (anyPerspectives == true)
            {
                // lookup
                _lookup = new DraneTia.CytaDor.Controls.AVInput.Lookup();
                choicesPanel.Controls.Add(_lookup);

                // combobox panel
                Panel perspectiveCombobox = new Panel();
                choicesPanel.Controls.Add(perspectiveCombobox);
                ComboBox combobox = new ComboBox();
                perspectiveCombobox.Controls.Add(combobox);

                perspectiveCombobox.Padding = new Padding(0, 0, 15, 0);
                perspectiveCombobox.Dock = DockStyle.Left;
                perspectiveCombobox.AutoSize = true;

                combobox.Top = 2;
                foreach (PerspectiveDefinition perspective in _kpiDefinition.GetPerspectives())
                {
                    combobox.Items.Add(perspective);
                }

                _lookup.Enabled = false;
                combobox.SelectedIndexChanged += new System.EventHandler(SelectedPerspectiveChanged);
                // Setting SelectedIndex after the handler is attached runs
                // SelectedPerspectiveChanged right away, before the chart exists; it enables the
                // lookup when the first perspective has a lookup object.
                combobox.SelectedIndex = 0;

                // Caps the lookup at its current size so docking to the left does not stretch its
                // height to the panel.
                _lookup.MaximumSize = new Size(_lookup.Width, _lookup.Height);
                _lookup.Dock = DockStyle.Left;
                // The handler is attached last, after the lookup is docked.
                _lookup.ValueChanged += PerspectiveFilterChanged;
            }

            _dataTypeSelector.Dock = DockStyle.Left;
            _dataTypeSelector.DataTypeChanged += new EventHandler(DataTypeChanged);
        }

        private void RenewLookup(PerspectiveDefinition perspective)
        {
            _lookup.ObjectCode = perspective.PerspectiveObject;
            _lookup.Value = "";
        }

        private void UpdateChart()
        {
            if (_chart == null)
            {
                return;
            }

            // Areas, series and the child controls holding any previous warning label are removed,
            // so each update starts from an empty chart.
            _chart.ChartAreas.Clear();
            _chart.Series.Clear();
            ClearUnavailableMessage();

            // Chart type and builder are picked by the same condition GetDataPoints uses to choose
            // the data source, so bars always go with ranged data.
            this.SetChartType();
            var points = this.GetDataPoints(_definition);
            if (!points.Any())
            {
                this.SetUnavailableMessage();
                return;
            }

            _chartBuilder.BuildChart(_chart, _definition, points);
        }

        private void ClearUnavailableMessage()
        {
            _chart.Controls.Clear();
        }

        private void SetUnavailableMessage()
        {
            Label label = new Label();
            _chart.Controls.Add(label);
            label.AutoSize = true;
            label.Font = new Font("Arial", 12, FontStyle.Regular);
            label.Text = _definition.ChartDataWarning;
            label.MaximumSize = new Size(_chart.Width, _chart.Height);
            // Centers the label using the sizes at this moment: a 400 x 300 chart and a 200 x 20
            // label put it at (100, 140).
            label.Location = new Point((_chart.Width / 2) - (label.Width / 2), (_chart.Height / 2) - (label.Height / 2));
        }

        private void SetChartType()
        {
            // A perspective code without a filter selects bars; no code, or a code together with a
            // filter, selects a line.
            if (!string.IsNullOrEmpty(_definition.PerspectiveCode) && string.IsNullOrEmpty(_definition.PerspectiveFilter))
            {
                _definition.ChartType = ChartType.Bar;
                _chartBuilder = new BarChartBuilder();
            }
            else
            {
                _definition.ChartType = ChartType.Line;
                _chartBuilder = new LineChartBuilder();
            }
        }

        private IEnumerable<DataPoint> GetDataPoints(ChartDefinition definition)
        {
            IEnumerable<DataPointDefinition> data;
            if (string.IsNullOrEmpty(definition.PerspectiveFilter) && !string.IsNullOrEmpty(definition.PerspectiveCode))
            {
                // Ranged data is requested by KPI and perspective code alone; the filter is passed
                // only in the other branch.
                data = definition.GraphProvider.GetRangedGraphData(definition.KpiId, definition.PerspectiveCode);
            }
            else
            {
                data = definition.GraphProvider.GetGraphData(definition.KpiId, definition.PerspectiveCode, definition.PerspectiveFilter);
            }

            return GetPointsForDataType(data, DataType);
        }

        private static IEnumerable<DataPoint> GetPointsForDataType(IEnumerable<DataPointDefinition> data, ChartDataType chartDataType)
        {
            List<DataPoint> points = new List<DataPoint>();
            foreach (DataPointDefinition d in data)
            {
                // convert datapoint to windows datapoint
                double yValue = (chartDataType == ChartDataType.Kpi) ? d.KpiValue : d.FullValue;
                DataPoint currentPoint = new DataPoint(d.XValue, yValue);
                currentPoint.AxisLabel = d.Label;
                points.Add(currentPoint);
            }
            return points;
        }

        private Chart SetupBasicChart(Chart chart, ChartDefinition definition)
        {
            chart.BackColor = Color.Transparent;
            chart.Dock = DockStyle.Fill;

            StringBuilder description = new StringBuilder();
            // Description and InfoText are joined by a line break when both are present; a title
            // is added only when the result is non-empty.
            if (!string.IsNullOrEmpty(definition.Description))
            {
                description.Append(definition.Description);
            }

            if (!string.IsNullOrEmpty(definition.Kpi.InfoText))
            {
                if (description.Length > 0)
                {
                    description.AppendLine();
                }
                description.Append(definition.Kpi.InfoText);
            }

            if (description.Length > 0)
            {
                Title t1 = new Title(description.ToString());
                chart.Titles.Add(t1);
                t1.Font = new Font("Arial", 11, FontStyle.Regular);
                t1.Alignment = ContentAlignment.TopCenter;
            }

            // The perspective title is always added but stays hidden until PerspectiveDescription
            // gets a non-empty value.
            _perspectiveTitle = chart.Titles.Add("perspectiveTitle");
            _perspectiveTitle.Alignment = ContentAlignment.TopCenter;
            _perspectiveTitle.Font = new Font("Arial", 10, FontStyle.Regular);
            _perspectiveTitle.Visible = false;

            return chart;
        }
    }
}
