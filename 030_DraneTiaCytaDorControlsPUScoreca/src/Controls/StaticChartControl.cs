/*
 * Displays a fixed chart for a given ChartDefinition, with no choices for the user. Assigning
 * Definition, including through the constructor, clears the control and rebuilds it: a builder is
 * picked from the definition's chart type, a bordered panel and a chart are added, a title is set
 * from the description, and the builder receives the definition and the points fetched from its
 * graph provider. Values are always the KPI values.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DraneTia.CytaDor.Controls.PUScorecard.Data;

    public class StaticChartControl : Control
    {
        private Chart _chart;
        private ChartDefinition _definition;
        private ChartBuilderBase _chartBuilder;

        public StaticChartControl(ChartDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            this.Definition = definition;
        }

        public ChartDefinition Definition
        {
            get
            {
                return _definition;
            }
            set
            {
                _definition = value;
                SetupChart(_definition);
            }
        }

        private void SetupChart(ChartDefinition definition)
        {
            // Removes the previous panel and chart before rebuilding; if the chart type is
            // unsupported, the exception below leaves the control empty.
            this.Controls.Clear();

            switch (definition.ChartType)
            {
                case ChartType.Line:
                    _chartBuilder = new LineChartBuilder();
                    break;
                case ChartType.Bar:
                    _chartBuilder = new BarChartBuilder();
                    break;
                default:
                    throw new System.InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "ChartType {0} is not supported.", definition.ChartType));
            }

            Panel chartPanel = new Panel();
            Controls.Add(chartPanel);

            chartPanel.Dock = DockStyle.Fill;
            // The 3D border belongs to the panel, with the chart docked inside it to fill.
            chartPanel.BorderStyle = BorderStyle.Fixed3D;

            _chart = new Chart();
            chartPanel.Controls.Add(_chart);
            // SetupBasicChart returns the same chart it was given, so this keeps the instance
            // already added to the panel.
            _chart = SetupBasicChart(_chart, definition);
            _chartBuilder.BuildChart(_chart, definition, GetDataPoints(definition));
        }

        private static Chart SetupBasicChart(Chart chart, ChartDefinition definition)
        {
            chart.BackColor = Color.Transparent;
            chart.Dock = DockStyle.Fill;

            if (!string.IsNullOrEmpty(definition.Description))
            {
                Title t1 = new Title(definition.Description);
                chart.Titles.Add(t1);
                t1.Alignment = ContentAlignment.MiddleCenter;
            }

            return chart;
        }

        private static IEnumerable<DataPoint> GetDataPoints(ChartDefinition definition)
        {
            // fetch data from Graph Provider
            IEnumerable<DataPointDefinition> data;
            // Same source rule as PerspectiveChartControl: a perspective code without a filter
            // asks for ranged data, anything else for graph data with code and filter.
            if (string.IsNullOrEmpty(definition.PerspectiveFilter) && !string.IsNullOrEmpty(definition.PerspectiveCode))
            {
                data = definition.GraphProvider.GetRangedGraphData(definition.KpiId, definition.PerspectiveCode);
            }
            else
            {
                data = definition.GraphProvider.GetGraphData(definition.KpiId, definition.PerspectiveCode, definition.PerspectiveFilter);
            }

            // convert datapoints to something windows Chart can draw 
            List<DataPoint> points = new List<DataPoint>();
            foreach (DataPointDefinition d in data)
            {
                // Only KpiValue is used here; the label becomes the point's AxisLabel.
                DataPoint currentPoint = new DataPoint(d.XValue, d.KpiValue);
                currentPoint.AxisLabel = d.Label;
                points.Add(currentPoint);
            }
            return points;
        }
    }
}
