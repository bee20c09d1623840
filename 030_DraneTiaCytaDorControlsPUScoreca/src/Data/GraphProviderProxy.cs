using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls.PUScorecard.Data
{
	/// <summary>
	/// Proxy for the business object component <c>PUScorecard_AccessObject</c>.
	/// </summary>
	/// <remarks>
	/// This class wraps a business object implemented in VB.NET and makes it available to .NET components in a type-safe, more C#
	/// friendly manner.
	/// </remarks>
	public sealed class GraphProviderProxy
		: IDisposable, IGraphProviderProxy
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphProviderProxy"/> class.
		/// </summary>
		/// <param name="comObject">VB.NET object instance, as produced by the <see cref="IAVEnvironment"/>.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="comObject"/> is null.</exception>
		public GraphProviderProxy(object comObject)
		{
			if (comObject == null)
				throw new ArgumentNullException("comObject");

			_graphProvider = new AVObjectAccessor(comObject);
		}


		/// <summary>
		/// Get all data for the <see cref="DataPointDefinition"/> collection from the perspective table.
		/// </summary>
		/// <param name="kpiCode">Unique code identifying the current KPI.</param>
		/// <param name="perspectiveCode">Code indicating the current perspective.</param>
		/// <param name="perspectiveCodeId"> Identifier of the row in the requested perspective table for the current perspective.</param>
		/// <returns>An <see cref="IEnumerable&lt;DataPointDefinition&gt;"/> containing the data for the graph.</returns>
		/// <exception cref="ArgumentNullException">The <paramref name="kpiCode"/> is null, the <paramref name="perspectiveCode"/> is null or the <paramref name="perspectiveCodeId"/> is null.</exception>
		public IEnumerable<DataPointDefinition> GetGraphData(string kpiCode, string perspectiveCode, string perspectiveCodeId)
		{
			// An empty KPI code is rejected too, while empty perspective codes are allowed and
			// passed on.
			if (string.IsNullOrEmpty(kpiCode))
				throw new ArgumentNullException("kpiCode");
			if (perspectiveCode == null)
				throw new ArgumentNullException("perspectiveCode");
			if (perspectiveCodeId == null)
				throw new ArgumentNullException("perspectiveCodeId");

			IEnumerable<DataPointDefinition> data = null;

			// Any result that is not an ArrayList, including null, is treated as no data.
			ArrayList list = _graphProvider.Invoke("get_continuous_graph_data", kpiCode, perspectiveCode, perspectiveCodeId) as ArrayList;
			if (list != null)
				data = list.Cast<DataPointDefinition>().ToList();

			// Callers always get a list, never null, so they can enumerate without checking.
			return data ?? new List<DataPointDefinition>();
		}

		/// <summary>
		/// Creates a ranged graph for a KPI and a perspective.
		/// </summary>
		/// <param name="kpiCode">Unique code identifying the current KPI.</param>
		/// <param name="perspectiveCode">Code indicating the current perspective.</param>
		/// <returns>An <see cref="IEnumerable&lt;DataPointDefinition&gt;"/> containing the data for the graph, or an empty collection if no data could be retrieved.</returns>
		/// <exception cref="ArgumentNullException">The <paramref name="kpiCode"/> is null or empty, or the <paramref name="perspectiveCode"/> is null or empty.</exception>
		public IEnumerable<DataPointDefinition> GetRangedGraphData(string kpiCode, string perspectiveCode)
		{
			if (string.IsNullOrEmpty(kpiCode))
				throw new ArgumentNullException("kpiCode");
			// Unlike the continuous variant, an empty perspective code is rejected here.
			if (string.IsNullOrEmpty(perspectiveCode))
				throw new ArgumentNullException("perspectiveCode");

			IEnumerable<DataPointDefinition> data = null;

			// The same null-to-empty handling as GetGraphData applies to this result.
			ArrayList list = _graphProvider.Invoke("get_sampled_graph_data", kpiCode, perspectiveCode) as ArrayList;
			if (list != null)
				data = list.Cast<DataPointDefinition>().ToList();

			return data ?? new List<DataPointDefinition>();
		}

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Clearing the field makes a second Dispose a no-op.
			if (_graphProvider != null)
			{
				_graphProvider.Dispose();
				_graphProvider = null;
			}
		}

		#endregion

		#region Private Fields

		private AVObjectAccessor _graphProvider;

		#endregion
	}
}
