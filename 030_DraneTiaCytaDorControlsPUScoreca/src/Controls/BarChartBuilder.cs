/*
 * Fills in the column-chart specifics for ChartBuilderBase. SetData lays out the x axis first,
 * then the y axis, then copies the points into the series. The x range runs half a unit past the
 * first and last point. The y range is rounded to presentable bounds, divided into five intervals,
 * and labelled with custom labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Windows.Forms.DataVisualization.Charting;
using DraneTia.CytaDor.Controls.PUScorecard.Data;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
	internal sealed class BarChartBuilder
		: ChartBuilderBase
	{
		protected override void SetupSeries(Series series)
		{
			series.ChartType = SeriesChartType.Column;
			series["DrawingStyle"] = "Emboss";
		}

		protected override void SetData(ChartArea area, Series series, IEnumerable<DataPoint> points)
		{
			FormatXAxis(area.AxisX, points);
			FormatYAxis(area.AxisY, points);
			SetDataPoints(series, points);
		}

		#region Private methods
		private static void FormatXAxis(Axis axis, IEnumerable<DataPoint> points)
		{
			axis.IsStartedFromZero = true;

			int count = points.Count();
			int recordCount = Math.Max(1, Math.Min(count, 13)); //prevent divide by zero

			// recordCount is at least 1, so the integer quotient is 1 and offset is always 0.5.
			// For x values 1 to 12 the axis spans 0.5 to 12.5; with no points it spans -0.5 to
			// 0.5.
			double offset = ((recordCount / recordCount) / 2.0);
			axis.MajorGrid.Enabled = true;
			axis.MajorTickMark.Enabled = false;
			axis.LabelStyle.Font = new Font("Trebuchet MS", 9F);
			if (count > 0)
			{
				// The range is taken from the first and last points in sequence order, not from
				// their minimum and maximum.
				axis.Minimum = points.First().XValue;
				axis.Maximum = points.Last().XValue;
			}
			else
			{
				axis.Minimum = 0;
				axis.Maximum = 0;
			}
			axis.IntervalOffset = offset;
			axis.Minimum -= offset;
			axis.Maximum += offset;
			axis.IsMarginVisible = false;
		}

		private static void FormatYAxis(Axis axis, IEnumerable<DataPoint> points)
		{
			int count = _yGridLines;
			
			double min = 0;
			double max = 0;
			if (points.Any())
			{
				min = points.Min((p) => p.YValues[0]);
				max = points.Max((p) => p.YValues[0]);
			}
			// Example: for y values -37 and 470 the factors are 10 and 100, so rounding is 100.
			// That gives min -100 and max 500. The minimum is only lowered when it is negative,
			// otherwise the axis starts at 0.
			double rounding = Math.Max(PresentationRounding.GetRoundingFactor(min), PresentationRounding.GetRoundingFactor(max));
			if (min < 0)
				min = PresentationRounding.RoundDown(min, rounding);
			else
				min = 0;
			if (max > 0)
				max = PresentationRounding.RoundUp(max, rounding);
			else
				max = 0;
			
			// An all-zero or empty series would give an empty range; raising max to 1 gives an
			// interval of 0.2.
			if (max == min)
				max++;

			double interval = (max - min) / count;
			// Snaps the bounds to multiples of the interval so that 0 falls on a grid line. In the
			// example, interval 120 moves min to -120 and max to 600, and count becomes 6, giving
			// labels -120 through 600.
			if (min < 0)
			{
				min = Math.Floor(min / interval) * interval;
				max = Math.Ceiling(max / interval) * interval;
				count = (int)Math.Round((max - min) / interval, MidpointRounding.AwayFromZero);
			}
			axis.Maximum = max;
			axis.Minimum = min;
			axis.IsStartedFromZero = true;
			axis.MajorGrid.Enabled = true;
			axis.MajorTickMark.Enabled = false;
			axis.MajorGrid.Interval = interval;
			axis.MajorGrid.IntervalOffset = 0;
			axis.LabelStyle.Font = new Font("Trebuchet MS", 9F);

			// Format axis labels
			ValueFormat valueFormat = ValueFormatter.DetermineAxisFormat(max);

			// Add y axis major labels
			for (int i = 0; i <= count; ++i)
			{
				double labelValue = interval * i + min;
				AddLabel(axis, valueFormat, interval, labelValue);
			}
		}

		private static void AddLabel(Axis axis, ValueFormat valueFormat, double interval, double labelValue)
		{
			CustomLabel customLabel = new CustomLabel();
			axis.CustomLabels.Add(customLabel);
			customLabel.GridTicks = GridTickTypes.TickMark;
			// Each label covers half an interval on each side, so it is centred on its value.
			customLabel.FromPosition = labelValue - (0.5 * interval);
			customLabel.ToPosition = labelValue + (0.5 * interval);
			customLabel.Text = ValueFormatter.Format(labelValue, valueFormat);
		}

		private static void SetDataPoints(Series series, IEnumerable<DataPoint> points)
		{
			foreach (DataPoint point in points)
			{
				series.Points.Add(point);
			}
		}
		#endregion Private methods

		#region Private Fields
		/// <summary>
		/// Number of y intervals when min is not negative, which gives six labels.
		/// </summary>
		private const int _yGridLines = 5;
		#endregion
	}
}
