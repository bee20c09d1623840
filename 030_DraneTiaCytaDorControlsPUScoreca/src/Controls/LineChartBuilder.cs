/*
 * Draws a series as a line chart after rescaling its values onto a fixed vertical range, so the y
 * axis keeps the same grid and only its labels change with the data. SetData builds a
 * Normalization from the lowest and highest first Y values and maps every point through it into
 * cloned points. It then labels the x axis from the clones' AxisLabel text and labels the y axis
 * by mapping grid positions back through the same Normalization. Finally it adds the clones to the
 * series, leaving the incoming points unchanged.
 */
namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DraneTia.CytaDor.Controls.PUScorecard.Data;

    internal sealed class LineChartBuilder : ChartBuilderBase
    {
        private const int _yGridLines = 5; // number of grid lines to show on the y axis
        private const int _yGridInterval = 200; // interval that the y grid is set at
        /// <summary>
        /// Space kept below position 0 and above the top grid line, so the y axis spans from -100
        /// up to 200 * 5 + 100 = 1100.
        /// </summary>
        private const int _yGridBottomOffset = 100;
        private const int _yGridTopOffset = 100;

        protected override void SetupSeries(Series series)
        {
            series.ChartType = SeriesChartType.Line;
        }

        protected override void SetData(ChartArea area, Series series, IEnumerable<DataPoint> points)
        {
            // The points must be non-empty: Min and Max in GetNormalization throw on an empty
            // sequence, and the x axis reads the first and last point.
            var normalization = GetNormalization(points);
            var normalizedPoints = Normalize(points, normalization);

            FormatXAxis(area.AxisX, normalizedPoints);
            FormatYAxis(area.AxisY, normalization);
            SetDataPoints(series, normalizedPoints);
        }

        private static void FormatXAxis(Axis axis, IEnumerable<DataPoint> normalizedPoints)
        {
            axis.Enabled = AxisEnabled.True;

            int pointCount = normalizedPoints.Count();

            // how many grid lines to show
            int maxGridLines = 13;
            int linesToShow = Math.Min(pointCount, maxGridLines);

            // how often should a grid be shown
            int interval = pointCount / linesToShow;
            // With 30 points, linesToShow is 13 and integer division gives interval 2, so each
            // label spans 1 unit on either side of its x value; with 5 points the interval is 1
            // and the span is 0.5 on each side.
            double intervalOffset = (double)interval / 2;

            axis.MajorGrid.Enabled = true;
            axis.MajorTickMark.Enabled = false;
            axis.MajorGrid.Interval = interval;
            axis.MajorGrid.IntervalOffset = 0;
            // The axis ends come from enumeration order, not from the smallest and largest x
            // values.
            axis.Minimum = normalizedPoints.First().XValue;
            axis.Maximum = normalizedPoints.Last().XValue;
            axis.LabelStyle.Font = new Font("Trebuchet MS", 9);
            axis.MajorGrid.Enabled = true;

            foreach (var point in normalizedPoints)
            {
                CustomLabel customLabel = new CustomLabel();
                axis.CustomLabels.Add(customLabel);

                customLabel.GridTicks = GridTickTypes.TickMark;

                double xValue = point.XValue;
                customLabel.FromPosition = xValue - intervalOffset;
                customLabel.ToPosition = xValue + intervalOffset;
                customLabel.Text = point.AxisLabel;
            }
        }

        private static void FormatYAxis(Axis axis, Normalization normalization)
        {
            axis.Enabled = AxisEnabled.True;
            axis.MajorGrid.Enabled = true;
            axis.MajorTickMark.Enabled = false;
            axis.MajorGrid.Interval = _yGridInterval;
            axis.MajorGrid.IntervalOffset = -_yGridBottomOffset;
            axis.Minimum = -_yGridBottomOffset;
            axis.Maximum = _yGridInterval * _yGridLines + _yGridTopOffset;
            axis.LabelStyle.Enabled = true;
            axis.LabelStyle.Font = new Font("Trebuchet MS", 9);

            // The number format is chosen once from the value at the top label position 1000 and
            // reused for all six labels, so every y label shares the same decimals and symbol.
            ValueFormat valueFormat = ValueFormatter.DetermineAxisFormat(normalization.GetValue(1000));
            for (int i = 0; i <= _yGridLines; i++)
            {
                CustomLabel customLabel = new CustomLabel();
                axis.CustomLabels.Add(customLabel);

                customLabel.GridTicks = GridTickTypes.TickMark;

                // Labels sit at 0, 200, ..., 1000 and each covers 100 on either side of its
                // position, matching the grid spacing.
                int tickValue = _yGridInterval * i;
                customLabel.FromPosition = tickValue - 100;
                customLabel.ToPosition = tickValue + 100;
                customLabel.Text = ValueFormatter.Format(normalization.GetValue(tickValue), valueFormat);
            }
        }

        private static Normalization GetNormalization(IEnumerable<DataPoint> points)
        {
            List<double> kpiValues = points.Select(n => n.YValues[0]).ToList();
            double lowestkpiValue = points.Min(d => d.YValues[0]);
            double highestkpiValue = points.Max(d => d.YValues[0]);

            return new Normalization(kpiValues, lowestkpiValue, highestkpiValue);
        }
        
        private static IEnumerable<DataPoint> Normalize(IEnumerable<DataPoint> points, Normalization normalization)
        {
            List<DataPoint> normalizedPoints = new List<DataPoint>();
            foreach (DataPoint point in points)
            {
                DataPoint normalizedPoint = point.Clone();
                // The clone keeps XValue and AxisLabel while its Y values are replaced by one
                // normalized value; any further Y values of the source point are dropped.
                normalizedPoint.YValues = new double[] { normalization.Normalize(point.YValues[0]) };
                normalizedPoints.Add(normalizedPoint);
            }
            return normalizedPoints;
        }

        private static void SetDataPoints(Series series, IEnumerable<DataPoint> normalizedPoints)
        {
            foreach (DataPoint point in normalizedPoints)
            {
                series.Points.Add(point);
            }
        }
    }
}
