using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace DraneTia.CytaDor.Controls.Dashboard
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class ChartSeries : ChartPropertyWrapper
	{
		/// <summary>
		/// The wrapped object is always a Series, because the constructor takes only a Series.
		/// </summary>
		Series _series { get { return (WrappedObject as Series);}}

		/// <summary>
		/// Creates a new chart series wrapper
		/// </summary>
		/// <param name="series">the series to wrap</param>
		public ChartSeries(Series series)
			: base(series)
		{
		}

		public void SetCustomAttribute(string name, string value)
		{
			// The name is passed to the series indexer as a custom attribute name.
			_series[name] = value;
		}

		/// <summary>
		/// Inserts a data point in the specified Y and X value into the series
		/// </summary>
		public ChartPropertyWrapper AddXY(object xValue, object yValue, string tag)
		{
			int index = _series.Points.AddXY(xValue, yValue);
			// The tag is what click and hover events carry, so points without a tag raise no
			// left-click event.
			_series.Points[index].Tag = tag;
			return new ChartPropertyWrapper(_series.Points[index]);
		}

		/// <summary>
		/// Inserts a data point with the specified Y-value into the series
		/// </summary>
		public ChartPropertyWrapper AddY(object yValue, string tag)
		{
			int index = _series.Points.AddY(yValue);
			_series.Points[index].Tag = tag;
			return new ChartPropertyWrapper(_series.Points[index]);
		}
	}
}
