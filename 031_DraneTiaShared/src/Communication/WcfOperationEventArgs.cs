using System;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;

namespace DraneTia.Shared.Communication
{
	/// <summary>
	/// The WcfOperationEventArgs class provides information about a service operation event.
	/// </summary>
	public class WcfOperationEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the WcfOperationEventArgs class.
		/// </summary>
		/// <param name="operationState">The state of the operation.</param>
		/// <param name="operation">The dispatch operation.</param>
		public WcfOperationEventArgs(WcfOperationState operationState, DispatchOperation operation)
		{
			OperationState = operationState;
			Operation = operation;
			// Must be built inside a service operation. With no current OperationContext, the next
			// line throws NullReferenceException.
			OperationContext = OperationContext.Current;
			// Taken from the current operation, not from operationState.
			InstanceContext = OperationContext.Current.InstanceContext;
		}

		/// <summary>
		/// Gets the instance context associated with the event.
		/// </summary>
		/// <value>The instance context associated with the event.</value>
		public InstanceContext InstanceContext
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the operation context associated with the event.
		/// </summary>
		/// <value>The operation context associated with the event.</value>
		public OperationContext OperationContext
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the dispatch operation.
		/// </summary>
		/// <value>The dispatch operation.</value>
		public DispatchOperation Operation
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the state of the operation.
		/// </summary>
		/// <value>The state of the operation.</value>
		public WcfOperationState OperationState
		{
			get;
			private set;
		}
	}
}
