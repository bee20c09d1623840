/*
 * Shared steps for building a KPI chart, with subclasses providing the series type and the data
 * layout. BuildChart applies the custom palette and creates a chart area and series, both named
 * from KpiId. It then looks the series up by that name and passes it with the area to SetData.
 * SetupSeries runs during area setup, so series styling is in place before data is added.
 */
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms.DataVisualization.Charting;
using DraneTia.CytaDor.Controls.PUScorecard.Data;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
	internal abstract class ChartBuilderBase
	{
		public void BuildChart(Chart chart, ChartDefinition definition, IEnumerable<DataPoint> points)
		{
			chart.PaletteCustomColors = _chartPalette;
			chart.Palette = ChartColorPalette.None;

			ChartArea area = SetupChartArea(chart, definition);
			// Fetches the series just added by SetupChartArea, using the KpiId name.
			SetData(area, chart.Series[definition.KpiId], points);
		}

		protected abstract void SetupSeries(Series series);
		protected abstract void SetData(ChartArea area, Series series, IEnumerable<DataPoint> points);

		#region Construction
		/// <summary>
		/// The area is named KpiId plus "_area", and the series is bound to it through that name.
		/// Axis titles are set only when non-empty. SetupSeries runs after BorderWidth is set, so a
		/// subclass can override it.
		/// </summary>
		private ChartArea SetupChartArea(Chart chart, ChartDefinition definition)
		{
			ChartArea area = new ChartArea(definition.KpiId + "_area");
			chart.ChartAreas.Add(area);
			area.BackColor = SystemColors.ControlLightLight;
			if (!string.IsNullOrEmpty(definition.XAxisLabel))
				area.AxisX.Title = definition.XAxisLabel;
			if (!string.IsNullOrEmpty(definition.YAxisLabel))
				area.AxisY.Title = definition.YAxisLabel;
			area.AxisX.MajorGrid.LineColor = Color.LightGray;
			area.AxisY.MajorGrid.LineColor = Color.LightGray;
			area.AxisX.IsStartedFromZero = false;
			area.AxisY.IsStartedFromZero = false;

			Series series = new Series(definition.KpiId);
			series.ChartArea = area.Name;
			chart.Series.Add(series);
			series.BorderWidth = 3;
			SetupSeries(series);

			return area;
		}

		#endregion
		#region Static Colors
		/// <summary>
		/// Because Palette is set to None, series colours come from this list in order.
		/// </summary>
		private readonly static Color[] _chartPalette =
			{
				Color.FromArgb(0, 57, 229), //blue
				Color.FromArgb(229, 172, 0), //yellow
				Color.FromArgb(60, 135, 22), //green
				Color.FromArgb(229, 20, 20), //red
				Color.FromArgb(71, 202, 255), //lightblue
				Color.FromArgb(255, 120, 113), //salmon
				Color.FromArgb(114, 205, 24), //lightgreen
				Color.FromArgb(206, 78, 14) //orange
			};
		#endregion
	}
}
