using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;

namespace DraneTia.Shared.Communication
{
	/// <summary>
	/// The WcfInstanceState class associates state data with a service instance.
	/// </summary>
	public sealed class WcfInstanceState : IExtension<InstanceContext>
	{
		private readonly IDictionary _items;

		/// <summary>
		/// Initializes a new instance of the WcfInstanceState class.
		/// </summary>
		/// <param name="instanceContext">The instance context associated with the state data.</param>
		WcfInstanceState(InstanceContext instanceContext)
		{
			InstanceContext = instanceContext;
			// Hashtable returns null for a missing key instead of throwing. This class does no
			// locking around it.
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
			get;
			private set;
		}

		/// <summary>
		/// Returns null outside an operation context; inside one, retrieving the
		/// WcfInstanceState this way is not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown when called within an operation context.</exception>
		public static WcfInstanceState Current
		{
			get
			{
				// Instance state is reached through GetCurrent with an explicit InstanceContext;
				// this property only answers null outside an operation.
				if (OperationContext.Current == null)
				{
					return null;
				}

				throw new NotSupportedException();
			}
		}

		internal static WcfInstanceState GetCurrent(InstanceContext instanceContext)
		{
			// Find runs before Add, so repeated calls for one context return the same object along
			// with its subscriptions.
			WcfInstanceState wcfInstanceState = instanceContext.Extensions.Find<WcfInstanceState>();

			if (wcfInstanceState == null)
			{
				wcfInstanceState = new WcfInstanceState(instanceContext);
				instanceContext.Extensions.Add(wcfInstanceState);
			}

			return wcfInstanceState;
		}

		/// <summary>
		/// Occurs when an instance is created.
		/// </summary>
		public event EventHandler<WcfInstanceEventArgs> InstanceCreated;

		internal void OnInstanceCreated(WcfInstanceEventArgs e)
		{
			// The handler is copied to a local so that a subscriber removed between the check and
			// the call cannot lead to a call on null.
			EventHandler<WcfInstanceEventArgs> handler = InstanceCreated;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Occurs when an instance is closing.
		/// </summary>
		public event EventHandler<WcfInstanceEventArgs> InstanceClosing;

		internal void OnInstanceClosing(WcfInstanceEventArgs e)
		{
			EventHandler<WcfInstanceEventArgs> handler = InstanceClosing;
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
			// WcfStateAttribute sets this to true while preparing the instance; this class never
			// reads it.
			get;
			internal set;
		}

		/// <summary>
		/// Nothing to do, because the state lives as long as the context's extension collection
		/// holds it.
		/// </summary>
		void IExtension<InstanceContext>.Attach(InstanceContext owner)
		{
		}

		void IExtension<InstanceContext>.Detach(InstanceContext owner)
		{
		}
	}
}
