/*
 * Hosts a WinForms DataVisualization chart that fills the control and exposes it to callers
 * through name-based setters and wrapper objects, so series, legends, areas, points and palette
 * colors are set up by string names. Series, legends and areas are created here and handed back as
 * ChartSeries or ChartPropertyWrapper objects that keep pointing at the live chart elements. Mouse
 * clicks and moves are hit-tested and turned into events keyed by string tags. Tags on data points
 * and on custom axis labels link a label to points of the first series. AddCustomLabel needs a
 * chart area to exist first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DraneTia.CytaDor.Controls.Dashboard
{
	/// <summary>
	/// Provides a chart user control
	/// </summary>
	public class Chart : UserControl
	{
		/// <summary>
		/// The one inner chart, created in CreateChart and set to null in Dispose; every public
		/// method reaches series, legends and areas through it.
		/// </summary>
		System.Windows.Forms.DataVisualization.Charting.Chart _chart1;

		/// <summary>
		/// Raised for a left click on a point, legend item or custom label that has a non-empty
		/// string tag; the sender argument is that tag, not this control.
		/// </summary>
		public event EventHandler ChartClick;
		/// <summary>
		/// Raised for every right click; the sender is the hit tag, or an empty string when nothing
		/// tagged was hit.
		/// </summary>
		public event EventHandler ChartRightClick;
		/// <summary>
		/// The sender is a ChartMouseMoveData describing this chart and the series and point under
		/// the pointer, if any.
		/// </summary>
		public event EventHandler ChartMouseMove;
		public event EventHandler ChartMouseLeave;

		/// <summary>
		/// Creates new chart control
		/// </summary>
		public Chart()
		{
			Initialize();
		}

		protected virtual void OnChartClick(string tag, EventArgs e)
		{
			if (tag == null) throw new ArgumentNullException("tag");
			if (ChartClick != null) ChartClick(tag, e);
		}

		protected virtual void OnChartRightClick(string tag, EventArgs e)
		{
			if (tag == null) throw new ArgumentNullException("tag");
			if (ChartRightClick != null) ChartRightClick(tag, e);
		}

		protected virtual void OnChartMouseMove(ChartMouseMoveData data, EventArgs e)
		{
			if (data == null) throw new ArgumentNullException("data");
			if (ChartMouseMove != null) ChartMouseMove(data, e);
		}

		protected virtual void OnChartMouseLeave(EventArgs e)
		{
			if (ChartMouseLeave != null) ChartMouseLeave(this, e);
		}

		/// <summary>
		/// Clears all series from chart control
		/// </summary>
		public void ClearSeries()
		{
			_chart1.Series.Clear();
		}

		/// <summary>
		/// Adds series to chart
		/// </summary>
		/// <param name="type">the fields name of typeof(SeriesChartType)</param>
		/// <returns>new series added to chart</returns>
		public ChartSeries AddSeries(string type)
		{
			Series series = new Series();
			// The name is matched case-sensitively against the public static fields of
			// SeriesChartType, such as "Pie"; a name with no field makes GetField return null and
			// this line throws.
			series.ChartType = (SeriesChartType)typeof(SeriesChartType).GetField(type).GetValue(null);
			_chart1.Series.Add(series);
			return new ChartSeries(series);
		}

		void Initialize()
		{			
			this.Dock = DockStyle.Fill;
			CreateChart();
			this.Padding = new Padding(0);
			this.Margin = new Padding(0);
		}

		/// <summary>
		/// Creates auto scaled legends on chart
		/// </summary>
		public ChartPropertyWrapper CreateChartLegend()
		{
			Legend legend = new Legend();
			_chart1.Legends.Add(legend);
			return new ChartPropertyWrapper(legend);
		}

		public void ToClipboard()
		{
			using (MemoryStream ms = new MemoryStream ())
			{
			   using (var bmp = new Bitmap(this.Width, this.Height))
			   {
				  this.DrawToBitmap (bmp, this.ClientRectangle);
				  Clipboard.SetImage (bmp);
			   }
			}
		}

		/// <summary>
		/// Creates a chart area with data delegates
		/// </summary>
		public ChartPropertyWrapper CreateChartArea()
		{
			ChartArea area = new ChartArea();
			_chart1.ChartAreas.Add(area);

			return new ChartPropertyWrapper(area);
		}

		/// <summary>
		/// Sets values of a chart
		/// </summary>
		/// <param name="name">valid property name form Chart</param>
		/// <param name="value">value to set</param>
		public void SetProperty(string name, object value)
		{
			// Names match public instance properties of the inner chart case-sensitively; an
			// unknown name leaves GetProperty returning null, so the call throws.
			_chart1.GetType().GetProperty(name,
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.Instance)
				.SetValue(_chart1, value, null);
		}

		public void SetCursor(string name)
		{
			var prop = typeof(Cursors).GetProperty(name, 
				System.Reflection.BindingFlags.Public | 
				System.Reflection.BindingFlags.Static);
			// The name selects one of the static Cursors properties, such as Hand, and applies it
			// to this control.
			Cursor = (System.Windows.Forms.Cursor)prop.GetValue(null, null);
		}

		/// <summary>
		/// Sets a value for each point on a chart
		/// </summary>
		public void SetAllPointProperty(string name, object value)
		{
			foreach (Series series in _chart1.Series)
			{
				// Looked up once per series, so with no series nothing happens, and a name that is
				// not a public DataPoint property only throws once some series holds a point.
				var property = typeof(DataPoint).GetProperty(name, 
					System.Reflection.BindingFlags.Instance | 
					System.Reflection.BindingFlags.Public);

				foreach (DataPoint point in series.Points)
				{				
					property.SetValue(point, value, null);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// Series, legends and areas are disposed before the chart itself, and clearing the
			// field keeps a repeated Dispose from touching them again.
			if (disposing && _chart1 != null)
			{
				foreach (Series series in _chart1.Series)
				{
					(series as IDisposable)?.Dispose();
				}

				foreach (Legend legend in _chart1.Legends)
				{
					(legend as IDisposable)?.Dispose();
				}

				foreach (ChartArea area in _chart1.ChartAreas)
				{
					area.Dispose();
				}

				_chart1.Dispose();
				_chart1 = null;
			}
		}

		void CreateChart()
		{
			_chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			_chart1.Dock = DockStyle.Fill;
			// Starts from the None palette with no custom colors, so the only palette colors are
			// those that AddPaletteColor appends.
			SetCustomColors();
			_chart1.Location = new Point(0, 0);
			_chart1.MouseMove += new MouseEventHandler(_chart1_MouseMove);
			_chart1.MouseLeave += new EventHandler(_chart1_MouseLeave);
			_chart1.MouseClick += new MouseEventHandler(_chart1_MouseClick);
			Controls.Add(_chart1);
		}

		public void AddCustomLabel(string axisName, string text, string tooltip, string tag, double fromPosition, double toPosition)
		{
			// Reads the axis property, for example AxisX, by name from the first chart area, so
			// CreateChartArea must have run first; a property that is not an Axis gives null and
			// no label is added.
			var axis = _chart1.ChartAreas[0].GetType().GetProperty(axisName, 
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.Instance).GetValue(
				_chart1.ChartAreas[0], null) as Axis;

			if (axis != null)
			{
				var customLabels = axis.CustomLabels;

				var customLabel = new CustomLabel();
				customLabel.Text = text;
				customLabel.ToolTip = tooltip;
				// The tag links this label to points of the first series with the same tag, which
				// both mouse handlers look up.
				customLabel.Tag = tag;
				customLabel.FromPosition = fromPosition;
				customLabel.ToPosition = toPosition;
				
				customLabels.Add(customLabel);
			}
		}

		void SetCustomColors()
		{
			_chart1.Palette = ChartColorPalette.None;
			_chart1.PaletteCustomColors = new Color[0];
		}

		/// <summary>
		/// Each component must be a boxed int, as the casts unbox; the array is copied, extended
		/// and reassigned, so colors keep the order in which they were added.
		/// </summary>
		public void AddPaletteColor(object red, object green, object blue)
		{
			var c = Color.FromArgb((int)red, (int)green, (int)blue);
			List<Color> colors = new List<Color>(_chart1.PaletteCustomColors);
			colors.Add(c);
			_chart1.PaletteCustomColors = colors.ToArray();
		}

		void _chart1_MouseLeave(object sender, EventArgs e)
		{
			OnChartMouseLeave(EventArgs.Empty);
		}

		void _chart1_MouseMove(object sender, MouseEventArgs e)
		{
			System.Windows.Forms.DataVisualization.Charting.Chart chart = (sender as System.Windows.Forms.DataVisualization.Charting.Chart);
			// With no series, no move event is raised at all.
			if(chart.Series.Count > 0)
			{
				var hit = chart.HitTest(e.X, e.Y);
				ChartSeries series = null;
				ChartPropertyWrapper dataPoint = null;

				// A hit on a point gives its series and point; otherwise both stay null, unless an
				// axis label match below fills them.
				if(hit.Series !=null && hit.PointIndex >= 0)
				{
					dataPoint = new ChartPropertyWrapper(hit.Series.Points[hit.PointIndex]);
					series = new ChartSeries(hit.Series);
				}
				if (hit.ChartElementType == ChartElementType.AxisLabels)
				{
					var customLabel = hit.Object as CustomLabel;

					if (customLabel != null)
					{
						var tag = customLabel.Tag as string;

						if (tag != null)
						{
							// Tags are compared ordinally against points of the first series only;
							// the loop does not stop at a match, so when several points share the
							// tag the last one is reported.
							foreach (DataPoint dataPoint2 in _chart1.Series[0].Points)
							{
								if (string.Equals (dataPoint2.Tag as string, tag, System.StringComparison.Ordinal))
								{
									series = new ChartSeries(_chart1.Series[0]);
									dataPoint = new ChartPropertyWrapper(dataPoint2);
								}
							}
						}
					}
				}

				var data = new ChartMouseMoveData(this, series, dataPoint);

				OnChartMouseMove(data, EventArgs.Empty);
			}
		}

		void _chart1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				HitTestResult hitResult = (sender as System.Windows.Forms.DataVisualization.Charting.Chart).HitTest(e.X, e.Y);

				// Starts empty; a point whose Tag is not a string turns it null through the as
				// cast, which IsNullOrEmpty below also treats as no tag.
				string tag = string.Empty;

				if (hitResult.PointIndex >= 0)
				{
					if (hitResult.ChartElementType == ChartElementType.DataPoint || hitResult.ChartElementType == ChartElementType.LegendItem)
					{
						tag = hitResult.Series.Points[hitResult.PointIndex].Tag as string;
					}
				}

				if (hitResult.ChartElementType == ChartElementType.AxisLabels)
				{
					var customLabel = hitResult.Object as CustomLabel;

					if (customLabel != null)
					{
						tag = customLabel.Tag as string;
					}
				}

				// A left click fires ChartClick only when a tag was found, and raises nothing
				// otherwise; right clicks fall through and always fire.
				if (!String.IsNullOrEmpty(tag) && e.Button == MouseButtons.Left)
				{
					OnChartClick(tag, EventArgs.Empty);
					return;
				}

				if (e.Button == MouseButtons.Right)
				{
					OnChartRightClick(tag ?? string.Empty, EventArgs.Empty);
				}
			}
		}
	
	}		
}
