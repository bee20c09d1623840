using System;
using System.ServiceModel;

namespace DraneTia.Shared.Communication
{
	/// <summary>
	/// The WcfInstanceEventArgs class provides information about a service instance event.
	/// </summary>
	public class WcfInstanceEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the WcfInstanceEventArgs class.
		/// </summary>
		/// <param name="instanceState">The state of the instance.</param>
		/// <param name="instanceContext">The context of the instance.</param>
		public WcfInstanceEventArgs(WcfInstanceState instanceState, InstanceContext instanceContext)
		{
			// The first argument is the shared WcfInstanceState object, not a state code. Handlers
			// reach the per-instance Items dictionary through it. Neither argument is checked for
			// null.
			InstanceState = instanceState;
			InstanceContext = instanceContext;
		}

		/// <summary>
		/// Gets the context of the instance.
		/// </summary>
		/// <value>The context of the instance.</value>
		public InstanceContext InstanceContext { get; private set; }

		/// <summary>
		/// Gets the state of the instance.
		/// </summary>
		/// <value>The state of the instance.</value>
		public WcfInstanceState InstanceState { get; private set; }
	}
}
