using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;

namespace DraneTia.Shared.Communication
{
	/// <summary>
	/// The WcfOperationState class associates state data with a service operation.
	/// </summary>
	public sealed class WcfOperationState : IExtension<OperationContext>
	{
		/// <summary>
		/// One dictionary per OperationContext. The data lasts as long as that context does.
		/// </summary>
		private readonly IDictionary _items;

		/// <summary>
		/// Initializes a new instance of the WcfOperationState class.
		/// </summary>
		/// <param name="operationContext">The operation context associated with the state data.</param>
		WcfOperationState(OperationContext operationContext)
		{
			OperationContext = operationContext;
			_items = new Hashtable();
		}

		/// <summary>
		/// Gets the dictionary containing the state data.
		/// </summary>
		/// <value>The dictionary containing the state data.</value>
		public IDictionary Items
		{
			get { return this._items; }
		}

		/// <summary>
		/// Gets the instance context associated with the state data.
		/// </summary>
		/// <value>The instance context associated with the state data.</value>
		public InstanceContext InstanceContext
		{
			// Read through the stored context each time rather than cached.
			get { return OperationContext.InstanceContext; }
		}

		/// <summary>
		/// Gets the operation context associated with the state data.
		/// </summary>
		/// <value>The operation context associated with the state data.</value>
		public OperationContext OperationContext
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the WcfOperationState instance for the current operation.
		/// </summary>
		/// <value>The WcfOperationState instance for the current operation.</value>
		public static WcfOperationState Current
		{
			get
			{
				// Returns null outside a service operation. Inside one, the first access creates
				// and registers the state, so every later access in that operation gets the same
				// object, items and subscriptions.
				if (OperationContext.Current == null)
				{
					return null;
				}

				WcfOperationState wcfOperationState = OperationContext.Current.Extensions.Find
							 <WcfOperationState>();

				if (wcfOperationState == null)
				{
					wcfOperationState = new WcfOperationState(OperationContext.Current);
					OperationContext.Current.Extensions.Add(wcfOperationState);
				}

				return wcfOperationState;
			}
		}

		/// <summary>
		/// Occurs before each operation is invoked.
		/// </summary>
		public event EventHandler<WcfOperationEventArgs> OperationBeginning;

		internal void OnOperationBeginning(WcfOperationEventArgs e)
		{
			EventHandler<WcfOperationEventArgs> handler = OperationBeginning;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Occurs after each operation is invoked.
		/// </summary>
		public event EventHandler<WcfOperationEventArgs> OperationEnded;

		internal void OnOperationEnded(WcfOperationEventArgs e)
		{
			EventHandler<WcfOperationEventArgs> handler = OperationEnded;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the one or more service operation events are enabled.
		/// </summary>
		/// <value><c>true</c> if events are enabled; otherwise, <c>false</c>.</value>
		public bool EventsEnabled
		{
			// WcfStateAttribute sets this to true while preparing the operation; this class never
			// reads it.
			get;
			internal set;
		}

		/// <summary>
		/// Nothing to do, because the state lives as long as the operation context's extension
		/// collection holds it.
		/// </summary>
		void IExtension<OperationContext>.Attach(OperationContext owner)
		{
		}

		void IExtension<OperationContext>.Detach(OperationContext owner)
		{
		}
	}
}
