using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Globalization;

namespace DraneTia.Shared.Communication
{
	/// <summary>
	/// Put on a service class, where WCF applies it as a contract behavior. Each handler property
	/// names a method, public or not, on the service instance that is subscribed to the matching
	/// state event. A null name leaves that event unsubscribed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class WcfStateAttribute : Attribute, IContractBehavior
	{
		public WcfStateAttribute()
		{
		}

		/// <summary>
		/// Gets or sets a value that specifies the name of the method
		/// to call when an operation is beginning.
		/// </summary>
		/// <value>The operation beginning handler.</value>
		public string OperationBeginningHandler { get; set; }

		/// <summary>
		/// Gets or sets a value that specifies the name of the method
		/// to call when an operation is ending.
		/// </summary>
		/// <value>The operation ended handler.</value>
		public string OperationEndedHandler { get; set; }

		/// <summary>
		/// Gets or sets a value that specifies the name of the method
		/// to call when an instance is created.
		/// </summary>
		/// <value>The instance created handler.</value>
		public string InstanceCreatedHandler { get; set; }

		/// <summary>
		/// Gets or sets a value that specifies the name of the method
		/// to call when an instance is closing.
		/// </summary>
		/// <value>The instance closing handler.</value>
		public string InstanceClosingHandler { get; set; }

		public void AddBindingParameters(ContractDescription contractDescription,
			ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
		}

		public void ApplyClientBehavior(ContractDescription contractDescription,
			ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
		}

		/// <summary>
		/// Runs for each endpoint's dispatch runtime when the host opens. It hooks every
		/// operation's call and each new instance context.
		/// </summary>
		public void ApplyDispatchBehavior(ContractDescription contractDescription,
			ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
		{
			if (dispatchRuntime == null)
			{
				throw new ArgumentNullException("dispatchRuntime");
			}

			foreach (DispatchOperation operation in dispatchRuntime.Operations)
			{
				// One initializer per operation, so each carries its own DispatchOperation into
				// the event args.
				operation.CallContextInitializers.Add(new OperationInitializer(this, operation));
			}

			dispatchRuntime.InstanceContextInitializers.Add(new InstanceInitializer(this));
		}

		public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
		{
		}

		/// <summary>
		/// Subscribes the sender's event to the receiver's event handler method.
		/// </summary>
		/// <param name="sender">The type of object publishing the event.</param>
		/// <param name="eventName">The name of the event as a string.</param>
		/// <param name="receiver">The object to subscribe to the event.</param>
		/// <param name="methodName">The name of the method to associate with the event.</param>
		private static void SubscribeEvent(object sender, string eventName, object receiver, string methodName)
		{
			// Only public events on the sender's runtime type are found. An unknown or empty name
			// throws InvalidOperationException.
			EventInfo eventInfo = sender.GetType().GetEvent(eventName);
			if (eventInfo == null)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
					"The {0} object does not contain an event with the name '{1}'.",
					sender.GetType(),
					eventName));
			}

			// Looks at public and non-public instance methods. An overloaded name makes GetMethod
			// throw AmbiguousMatchException.
			MethodInfo methodInfo = receiver.GetType().GetMethod(methodName,
				BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (methodInfo == null)
			{
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
					"The {0} object does not contain a method with the name '{1}'.",
					receiver.GetType(),
					methodName));
			}

			// Throws ArgumentException if the method cannot bind to the event's handler type. For
			// example, an OperationBeginning handler must take (object, WcfOperationEventArgs).
			Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, receiver, methodInfo);

			eventInfo.AddEventHandler(sender, handler);
		}

		private class OperationInitializer : ICallContextInitializer
		{
			private DispatchOperation _operation;
			private WcfStateAttribute _stateAttribute;

			public OperationInitializer(WcfStateAttribute stateAttribute, DispatchOperation operation)
			{
				_stateAttribute = stateAttribute;
				_operation = operation;
			}

			/// <summary>
			/// While the same OperationContext is current, Current returns the object prepared in
			/// BeforeInvoke, so its subscribers receive OperationEnded. correlationState is always
			/// null here.
			/// </summary>
			void ICallContextInitializer.AfterInvoke(object correlationState)
			{
				var args = new WcfOperationEventArgs(WcfOperationState.Current, _operation);

				WcfOperationState.Current.OnOperationEnded(args);
			}

			object ICallContextInitializer.BeforeInvoke(InstanceContext instanceContext,
				IClientChannel channel, Message message)
			{
				// Subscriptions must exist before the event is raised. Swapping these steps would
				// raise OperationBeginning with no service handler attached.
				InitializeOperationState(instanceContext, message);

				var args = new WcfOperationEventArgs(WcfOperationState.Current, _operation);

				WcfOperationState.Current.OnOperationBeginning(args);

				// No correlation state is needed; AfterInvoke looks up the state again.
				return null;
			}

			private void InitializeOperationState(InstanceContext instanceContext, Message message)
			{
				WcfOperationState wcfOperationState = WcfOperationState.Current;
				wcfOperationState.EventsEnabled = true;

				// Handlers bind to the service object that handles this message.
				object service = instanceContext.GetServiceInstance(message);

				if (_stateAttribute.OperationBeginningHandler != null)
				{
					SubscribeEvent(wcfOperationState, "OperationBeginning", service,
					  _stateAttribute.OperationBeginningHandler);
				}

				if (_stateAttribute.OperationEndedHandler != null)
				{
					SubscribeEvent(wcfOperationState, "OperationEnded", service,
					  _stateAttribute.OperationEndedHandler);
				}
			}
		}

		/// <summary>
		/// Raises InstanceCreated when an instance context opens and InstanceClosing when it starts
		/// closing.
		/// </summary>
		private class InstanceInitializer : IInstanceContextInitializer
		{
			private WcfStateAttribute _stateAttribute;
			private WcfInstanceState _instanceState;
			private Message _message;

			public InstanceInitializer(WcfStateAttribute stateAttribute)
			{
				_stateAttribute = stateAttribute;
			}

			void IInstanceContextInitializer.Initialize(InstanceContext instanceContext, Message message)
			{
				if (instanceContext == null)
				{
					throw new ArgumentNullException("instanceContext");
				}

				if (message == null)
				{
					throw new ArgumentNullException("message");
				}

				// Kept because the Opened handler receives no message, yet needs one to get the
				// service instance.
				_message = message;

				// The state is prepared before the events are hooked, so both handlers find
				// _instanceState set.
				InitializeInstanceState(instanceContext);

				instanceContext.Opened += new EventHandler(instanceContext_Opened);
				instanceContext.Closing += new EventHandler(instanceContext_Closing);
			}

			private void instanceContext_Opened(object sender, EventArgs e)
			{
				var instanceContext = (InstanceContext)sender;

				// The service's handlers are subscribed before InstanceCreated is raised, so its
				// own handler receives that event.
				if (_stateAttribute.InstanceCreatedHandler != null)
				{
					SubscribeEvent(_instanceState, "InstanceCreated",
								   instanceContext.GetServiceInstance(_message),
								   _stateAttribute.InstanceCreatedHandler);
				}

				if (_stateAttribute.InstanceClosingHandler != null)
				{
					SubscribeEvent(_instanceState, "InstanceClosing",
								   instanceContext.GetServiceInstance(_message),
								   _stateAttribute.InstanceClosingHandler);
				}

				var args = new WcfInstanceEventArgs(_instanceState, instanceContext);
				_instanceState.OnInstanceCreated(args);
			}

			private void instanceContext_Closing(object sender, EventArgs e)
			{
				var instanceContext = (InstanceContext)sender;

				WcfInstanceState instanceState = WcfInstanceState.GetCurrent(instanceContext);
				var args = new WcfInstanceEventArgs(instanceState, instanceContext);
				// Raised on Closing, so handlers run before the context has closed.
				instanceState.OnInstanceClosing(args);
			}

			private void InitializeInstanceState(InstanceContext instanceContext)
			{
				_instanceState = WcfInstanceState.GetCurrent(instanceContext);
				_instanceState.EventsEnabled = true;
			}
		}
	}
}
