using System;

namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Specification of the contents of a KPI chart.
	/// </summary>
	public class ChartDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ChartDefinition"/> class.
		/// </summary>
		/// <param name="kpiDefinition">KPI definition this chart is made from.</param>
		/// <param name="graphProvider">Proxy of <c>PUScorecard_AccessObject</c> business object.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="kpiDefinition"/> is null, or the <paramref name="graphProvider"/> is null.</exception>
		public ChartDefinition(KpiDefinition kpiDefinition, IGraphProviderProxy graphProvider)
		{
			if (kpiDefinition == null)
				throw new ArgumentNullException("kpiDefinition");
			if (graphProvider == null)
				throw new ArgumentNullException("graphProvider");

			// Kpi is assigned first because KpiId and Id read through it.
			Kpi = kpiDefinition;
			// Defaults are set before the caller's object initializer runs, so an initializer may
			// override ChartType and Visible.
			Init();
			_graphProvider = graphProvider;
		}

		/// <summary>
		/// Gets the KPI definition of the chart.
		/// </summary>
		public KpiDefinition Kpi { get; private set; }

		/// <summary>
		/// Gets the identifier used to identify this KPI in VB.NET land.
		/// </summary>
		public string KpiId
		{
			get { return Kpi.Id; }
		}

		/// <summary>
		/// Gets or sets the perspective code which is also the id of the perspective where this chart is made from.
		/// </summary>
		public string PerspectiveCode { get; set; }

		/// <summary>
		/// Gets the chart id.
		/// </summary>
		/// <remarks>
		/// The chart id is unique within a kpi definition.
		/// </remarks>
		public string Id
		{
			// Without a perspective the id is the KPI id alone; with one it is "KPI/perspective",
			// for example "K1" and "P2" give "K1/P2".
			get { return string.IsNullOrEmpty(PerspectiveCode) ? KpiId : KpiId + "/" + PerspectiveCode; }
		}

		/// <summary>
		/// Gets or sets the X-axis label.
		/// </summary>
		public string XAxisLabel { get; set; }

		/// <summary>
		/// Gets or sets the Y-axis label.
		/// </summary>
		public string YAxisLabel { get; set; }

		/// <summary>
		/// Gets or sets the chart description text.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the chart data warning text.
		/// </summary>
		/// <remarks>
		/// If the chart data has at least one value of uncertain status, this warning text will contain the conjugated name of the KPI
		/// (verb form without subject), e.g. ('zijn', 'groeien', ...), which can be placed in a picture with the warning text.
		/// </remarks>
		public string ChartDataWarning { get; set; }
		
		/// <summary>
		/// Gets or sets the type of the chart.
		/// </summary>
		public ChartType ChartType { get; set; }
		
		/// <summary>
		/// Gets or sets the perspective filter used to generate the chart contents.
		/// </summary>
		public string PerspectiveFilter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the chart is visible.
		/// </summary>
		public bool Visible { get; set; }

		// VB.NET part of the business object is available to this assembly.
		internal IGraphProviderProxy GraphProvider
		{
			get { return _graphProvider; }
		}
 
		#region Construction

		private void Init()
		{
			// New charts start as line charts and visible unless the caller changes them.
			ChartType = ChartType.Line;
			Visible = true;
		}

		#endregion Construction
		#region Private Fields

		private IGraphProviderProxy _graphProvider;

		#endregion
	}
}
