using System;
using System.Collections.Generic;

namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Specification of the contents of a KPI record.
	/// </summary>
	public class KpiDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="KpiDefinition"/> class.
		/// </summary>
		/// <param name="graphProvider">Proxy of <c>PUScorecard_AccessObject</c> business object.</param>
		/// <param name="identifier">Identifier for the KPI, also used in VB.NET's land.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="graphProvider"/> is null, or the <paramref name="identifier"/> is null or empty.</exception>
		public KpiDefinition(IGraphProviderProxy graphProvider, string identifier)
		{
			if (graphProvider == null)
				throw new ArgumentNullException("graphProvider");
			// An empty identifier is rejected because the id is used to name charts and series.
			if (string.IsNullOrEmpty(identifier))
				throw new ArgumentNullException("identifier");

			// The lists must exist before anything else touches them, so they are created before
			// the properties are set.
			Initialize();
			Id = identifier;
			// The provider is kept so that every chart this KPI creates shares it.
			_graphProvider = graphProvider;
		}

		/// <summary>
		/// Gets or sets the id of this KPI.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the KPI description text.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the KPI info text.
		/// </summary>
		public string InfoText { get; set; }

		/// <summary>
		/// Gets or sets the KPI missing warning text.
		/// </summary>
		public string MissingWarning { get; set; }

		/// <summary>
		/// Gets or sets the chart data warning text given to each chart created for this KPI.
		/// </summary>
		public string DefaultChartDataWarning { get; set; }

		/// <summary>
		/// Gets or sets the value of the KPI.
		/// </summary>
		public double ActualValue { get; set; }

		/// <summary>
		/// Gets or sets the full value of the KPI.
		/// </summary>
		public decimal FullValue { get; set; }
		
		/// <summary>
		/// Gets or sets the optimal value of the KPI.
		/// </summary>
		/// <remarks>
		/// The optimal value is missing when its value is <c>null</c>.
		/// </remarks>
		public double? OptimalValue { get; set; }
		
		/// <summary>
		/// Gets or sets the optimal margin of the KPI.
		/// </summary>
		/// <remarks>
		/// The optimal margin is missing when its value is <c>null</c>.
		/// </remarks>
		public double? OptimalMargin { get; set; }

		/// <summary>
		/// Gets or sets the trend direction of the KPI.
		/// </summary>
		public int TrendDirection { get; set; }

		/// <summary>
		/// Gets or sets the direction of the KPI.
		/// </summary>
		/// <remarks>
		/// Can be used to manipulate its values or drawings.
		/// </remarks>
		public KpiDirection Direction { get; set; }

		/// <summary>
		/// Add a <see cref="KpiDefinition"/> to this definition.
		/// </summary>
		/// <param name="definition"><see cref="KpiDefinition"/> to be added.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="definition"/> is null.</exception>
		public void AddKpiDefinition(KpiDefinition definition)
		{
			if (definition == null)
				throw new ArgumentNullException("definition");

			// Duplicates are not checked; the same definition can be added more than once.
			_kpiList.Add(definition);
		}

		/// <summary>
		/// Add a collection of <see cref="KpiDefinition"/> definitions to this definition.
		/// </summary>
		/// <param name="definitions">Collection containing the definitions to be added.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="definitions"/> is null.</exception>
		public void AddKpiDefinitionRange(IEnumerable<KpiDefinition> definitions)
		{
			if (definitions == null)
				throw new ArgumentNullException("definitions");

			// AddRange enumerates the sequence now, and a null element is stored as is.
			_kpiList.AddRange(definitions);
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;KpiDefinition&gt;"/> containing all known <see cref="KpiDefinition"/>.
		/// </summary>
		/// <returns><see cref="IEnumerable&lt;KpiDefinition&gt;"/> containing instances of <see cref="KpiDefinition"/>.</returns>
		public IEnumerable<KpiDefinition> GetKpiList()
		{
			// This returns the live list, so a caller that casts it back can change this
			// definition's contents.
			return _kpiList;
		}

		/// <summary>
		/// Indicates whether this KPI definition has other KPIs.
		/// </summary>
		/// <returns><c>true</c> when this KPI has at least one other <see cref="KpiDefinition"/>, or <c>false</c> otherwise.</returns>
		public bool HasKpis()
		{
			return (_kpiList.Count > 0);
		}

		/// <summary>
		/// Create a new chart scaffold.
		/// </summary>
		/// <remarks>
		/// Creates a <see cref="ChartDefinition"/> which is not added to the collection of charts automatically.
		/// </remarks>
		public ChartDefinition CreateChartDefinition()
		{
			// Each new chart copies the KPI's default warning text at creation time; later changes
			// to the default do not reach existing charts.
			var chart = new ChartDefinition(this, _graphProvider)
			{
				ChartDataWarning = DefaultChartDataWarning
			};

			// The chart is not registered; callers must pass it to AddChartDefinition to include
			// it.
			return chart;
		}

		/// <summary>
		/// Add a <see cref="ChartDefinition"/> to this definition.
		/// </summary>
		/// <param name="definition"><see cref="ChartDefinition"/> to be added.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="definition"/> is null.</exception>
		public void AddChartDefinition(ChartDefinition definition)
		{
			if (definition == null)
				throw new ArgumentNullException("definition");

			_chartList.Add(definition);
		}

		/// <summary>
		/// Add a collection of <see cref="ChartDefinition"/> definitions to this definition.
		/// </summary>
		/// <param name="definitions">Collection containing the definitions to be added.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="definitions"/> is null.</exception>
		public void AddChartDefinitionRange(IEnumerable<ChartDefinition> definitions)
		{
			if (definitions == null)
				throw new ArgumentNullException("definitions");

			_chartList.AddRange(definitions);
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;ChartDefinition&gt;"/> containing all registered charts.
		/// </summary>
		/// <returns><see cref="IEnumerable&lt;ChartDefinition&gt;"/> containing the results.</returns>
		public IEnumerable<ChartDefinition> GetChartList()
		{
			return _chartList;
		}

		/// <summary>
		/// Gets all registered charts for this definition.
		/// </summary>
		/// <value><see cref="IEnumerable&lt;ChartDefinition&gt;"/> containing the results.</value>
		public IEnumerable<ChartDefinition> Charts
		{
			// Returns the same list as GetChartList.
			get { return _chartList; }
		}

		/// <summary>
		/// Indicates whether this KPI definition has charts.
		/// </summary>
		/// <returns><c>true</c> when this KPI has at least one <see cref="ChartDefinition"/>, or <c>false</c> otherwise.</returns>
		public bool HasCharts()
		{
			return _chartList.Count > 0;
		}

		/// <summary>
		/// Add a new perspective specified by parameters to this definition.
		/// </summary>
		/// <param name="id">The id of the new category.</param>
		/// <param name="perspectiveObject">Internal value of the new perspective, used to select its data.</param>
		/// <param name="description">Description of the new perspective, used to visualize its purpose.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="id"/> is null, or the <paramref name="description"/> is null or empty.</exception>
		public void AddNewPerspective(string id, string perspectiveObject, string description)
		{
			if (id == null)
				throw new ArgumentNullException("id");
			// A null perspective object is allowed and becomes an empty string, but the
			// description must be non-empty.
			if (string.IsNullOrEmpty(description))
				throw new ArgumentNullException("description");
			
			if (perspectiveObject == null)
				perspectiveObject = string.Empty;

			// A null id is rejected earlier because PerspectiveDefinition throws on it.
			var category = new PerspectiveDefinition(id)
			{
				Description = description,
				PerspectiveObject = perspectiveObject
			};

			_perspectiveList.Add(category);
		}

		/// <summary>
		/// Add a <see cref="PerspectiveDefinition"/> to this definition.
		/// </summary>
		/// <param name="definition"><see cref="PerspectiveDefinition"/> to be added.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="definition"/> is null.</exception>
		public void AddPerspective(PerspectiveDefinition definition)
		{
			if (definition == null)
				throw new ArgumentNullException("definition");

			_perspectiveList.Add(definition);
		}

		/// <summary>
		/// Add a collection of <see cref="PerspectiveDefinition"/> definitions to this definition.
		/// </summary>
		/// <param name="definitions">Collection containing the definitions to be added.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="definitions"/> is null.</exception>
		public void AddPerspectiveRange(IEnumerable<PerspectiveDefinition> definitions)
		{
			if (definitions == null)
				throw new ArgumentNullException("definitions");

			_perspectiveList.AddRange(definitions);
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;PerspectiveDefinition&gt;"/> containing all known <see cref="PerspectiveDefinition"/>.
		/// </summary>
		/// <returns><see cref="IEnumerable&lt;PerspectiveDefinition&gt;"/> containing instances of <see cref="PerspectiveDefinition"/>.</returns>
		public IEnumerable<PerspectiveDefinition> GetPerspectives()
		{
			return _perspectiveList;
		}

		/// <summary>
		/// Indicates whether this KPI definition is complete.
		/// </summary>
		/// <returns><c>true</c> when this KPI definition is complete, of <c>false</c> otherwise.</returns>
		public bool IsComplete()
		{
			// Complete only when both the optimal value and the optimal margin are set; either
			// alone is not enough.
			return (OptimalValue.HasValue && OptimalMargin.HasValue);
		}

		/// <summary>
		/// Gets a value which represents the optimal value.
		/// </summary>
		/// <returns>The optimal value, or <c>double.NaN</c> when it is missing.</returns>
		public double GetOptimalValue()
		{
			if (OptimalValue.HasValue)
				return (double)OptimalValue.Value;

			// NaN signals a missing value, so callers must test with double.IsNaN rather than ==.
			return double.NaN;
		}

		/// <summary>
		/// Gets a value which represents the optimal margin.
		/// </summary>
		/// <returns>The optimal margin, or <c>double.NaN</c> when it is missing.</returns>
		public double GetOptimalMarginValue()
		{
			if (OptimalMargin.HasValue)
				return (double)OptimalMargin.Value;

			return double.NaN;
		}

		/// <summary>
		/// Called from the constructor before any add or get method can run.
		/// </summary>
		private void Initialize()
		{
			_kpiList = new List<KpiDefinition>();
			_chartList = new List<ChartDefinition>();

			_perspectiveList = new List<PerspectiveDefinition>();
		}

		#region Private Fields

		private List<KpiDefinition> _kpiList;
		private List<ChartDefinition> _chartList;
		private List<PerspectiveDefinition> _perspectiveList;
		private IGraphProviderProxy _graphProvider;

		#endregion
	}
}
