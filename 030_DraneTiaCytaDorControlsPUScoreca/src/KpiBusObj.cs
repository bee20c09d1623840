using System;
using System.Collections;
using System.Collections.Generic;
using DraneTia.CytaDor.Controls.Utility;

namespace DraneTia.CytaDor.Controls.PUScorecard
{
	/// <summary>
	/// Proxy for the business object component <c>KpiBusObj</c>.
	/// </summary>
	/// <remarks>
	/// This class wraps a business object implemented in VB.NET and makes it available to .NET components in a type-safe, more C#
	/// friendly manner.
	/// </remarks>
	public sealed class KpiBusObj
		: IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="KpiBusObj"/> class.
		/// </summary>
		/// <param name="comObject">VB.NET object instance, as produced by the <see cref="IAVEnvironment"/>.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="comObject"/> is null.</exception>
		public KpiBusObj(object comObject)
		{
			// The accessor wraps the raw object, so every later call goes through it and a null
			// check here keeps those calls from failing later.
			if (comObject == null)
				throw new ArgumentNullException("comObject");

			_comObject = new AVObjectAccessor(comObject);
		}

		/// <summary>
		/// Show a dialog for selecting charts to be displayed.
		/// </summary>
		/// <param name="charts">List of charts nested in the <see cref="KpiDefinition"/>.</param>
		public void ShowGraphSelectionDialog(System.Collections.Generic.IEnumerable<Data.ChartDefinition> charts)
		{
			if (charts == null)
				throw new ArgumentNullException("charts");

			// The business object receives an untyped ArrayList, so the typed sequence is copied
			// into one before the call.
			ArrayList generatedCharts = new ArrayList();

			foreach (Data.ChartDefinition chart in charts)
			{
				generatedCharts.Add(chart);
			}

			// Passes the charts the caller supplied; which of them end up visible is decided by
			// the business object.
			_comObject.Invoke("meth_exec", "set_visible_graphs" , generatedCharts);
		}

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Disposing twice calls the accessor's Dispose twice, since the field is never cleared
			// here.
			_comObject.Dispose();
		}

		#endregion

		#region Private Fields

		private AVObjectAccessor _comObject;

		#endregion
	}
}
