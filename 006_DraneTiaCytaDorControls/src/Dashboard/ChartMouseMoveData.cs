using System.Runtime.InteropServices;

namespace DraneTia.CytaDor.Controls.Dashboard
{
	/// <summary>
	/// Provides arguments to chart mouse move event
	/// ChartData, SeriesData, PointData
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class ChartMouseMoveData
	{
		public ChartPropertyWrapper ChartData { get; private set; }
		public ChartSeries SeriesData { get; private set; }
		public ChartPropertyWrapper PointData { get; private set; }
		/// <summary>
		/// True only when the pointer is over a data point or a tagged axis label with a matching
		/// point.
		/// </summary>
		public bool PointMouseOver { get { return (PointData != null); } }

		/// <summary>
		/// Creates new mouse move data
		/// </summary>
		/// <param name="chart">chart wrapper</param>
		/// <param name="series">series under mouse pointer</param>
		/// <param name="point">point under mouse pointer</param>
		public ChartMouseMoveData(Chart chart, ChartSeries series, ChartPropertyWrapper point)
		{
			// The chart is wrapped so COM callers can reach its members through the wrapper.
			ChartData = new ChartPropertyWrapper(chart);
			SeriesData = series;
			PointData = point;
		}
	}
}
