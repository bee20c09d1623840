using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DraneTia.Shared.Utility.Threading;
using Castle.MicroKernel;
using Castle.MicroKernel.Lifestyle;
using Castle.MicroKernel.Registration;
using System.Threading;

namespace DraneTia.Shared.Utility.DependencyInjection
{
    /// <summary>
    /// Implementation of the <see cref="IDependencyContainer"/> interface based on the Castle Windsor contaioner.
    /// </summary>
    public sealed class DependencyContainer : IDisposable, IDependencyContainer, IDependencyResolver
    {
        #region Fields

        /// <summary>
        /// Null once Dispose has run. Every member after that dereferences null.
        /// </summary>
        private DefaultKernel _kernel;

        #endregion


        #region  Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyContainer"/> class.
        /// </summary>
        public DependencyContainer()
        {
            // The container registers itself as an instance named "DependencyContainer".
            // RequestContextLifestyleManager resolves it from the kernel to read CreatingThreadId.
            _kernel = new DefaultKernel();
            _kernel.Register(
                Castle.MicroKernel.Registration.Component.For(GetType())
                .Named("DependencyContainer")
                .Instance(this));

            // Capture the thread ID of the creating thread.
            CreatingThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the thread ID of the creating thread.
        /// </summary>
        /// <value>The thread ID of the creating thread.</value>
        public int CreatingThreadId { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a component with custom initialization immplemented by the seperate class [Castle 1.0 Registration API]
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="service">The interface type that is produced when resolving the implementing type.</param>
        /// <param name="implementation">The implementing type.</param>
        /// <param name="lifestyle">A value specifying the life style of the created object.</param>
        /// <param name="customServiceActivator">An instance of the class use to creat the component instance.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementation"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <paramref name="lifestyle"/> is <see cref="LifestyleType.Undefined"/> or the value is invalid.
        /// </exception>
        public void AddComponent(string key, Type service, Type implementation, LifestyleType lifestyle, Type customServiceActivator)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            // A null service means the component is registered under its implementation type only;
            // see the array overload.
            Type[] services = service != null ? new[] { service } : null;

            AddComponent(key, services, implementation, lifestyle, customServiceActivator);
        }

        /// <summary>
        /// Adds a component with custom initialization implemented by the seperate class [Castle 1.0 Registration API]
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="services">An array of interface types that will be produced when resolving the implementing type.</param>
        /// <param name="implementation">The implementing type.</param>
        /// <param name="lifestyle">A value specifying the life style of the created object.</param>
        /// <param name="customServiceActivator">An instance of the class use to creat the component instance.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementation"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <paramref name="lifestyle"/> is <see cref="LifestyleType.Undefined"/> or the value is invalid.
        /// </exception>
        public void AddComponent(string key, Type[] services, Type implementation, LifestyleType lifestyle, Type customServiceActivator)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            // With no service types, the implementation type itself becomes the service, so the
            // component can be resolved by its concrete class.
            if (services == null)
            {
                services = new[] { implementation };
            }

            // The component name is the caller's key. Adding a second component under a key that
            // already exists is left to the kernel to handle.
            Castle.Core.ComponentModel componentModel = _kernel.ComponentModelBuilder.BuildModel(new Castle.Core.ComponentName(key, false), services, implementation, null);

            // A null activator leaves the kernel's default activation in place.
            componentModel.CustomComponentActivator = customServiceActivator;

            switch (lifestyle)
            {
                case LifestyleType.Singleton:
                    componentModel.LifestyleType = Castle.Core.LifestyleType.Singleton;
                    break;
                // PerRequest maps onto Windsor's Custom lifestyle, with
                // RequestContextLifestyleManager doing the scoping.
                case LifestyleType.PerRequest:
                    componentModel.LifestyleType = Castle.Core.LifestyleType.Custom;
                    componentModel.CustomLifestyle = typeof(RequestContextLifestyleManager);
                    break;
                case LifestyleType.Transient:
                    componentModel.LifestyleType = Castle.Core.LifestyleType.Transient;
                    break;
                case LifestyleType.Thread:
                    componentModel.LifestyleType = Castle.Core.LifestyleType.Thread;
                    break;
                // Undefined and any value not listed above are rejected before the component is
                // added to the kernel.
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "lifestyle value {0} is invalid.", lifestyle));
            }

            // The original lifestyle is kept alongside the model, because PerRequest becomes
            // Custom in Windsor's terms. GetLifeStyleType reads it back from here.
            componentModel.ExtendedProperties["lifestyle"] = lifestyle;

            // The model is added directly, so the lifestyle and activator set above take effect
            // without going through the fluent registration API.
            _kernel.AddCustomComponent(componentModel);
        }

        /// <summary>
        /// Adds a component with default initialization immplemented by the Castle Windsor factory. [Castle 1.0 Registration API]
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="service">The interface type that is produced when resolving the implementing type.</param>
        /// <param name="implementation">The implementing type.</param>
        /// <param name="lifestyle">A value specifying the life style of the created object.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementation"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <paramref name="lifestyle"/> is <see cref="LifestyleType.Undefined"/> or the value is invalid.
        /// </exception>
        public void AddComponent(string key, Type service, Type implementation, LifestyleType lifestyle)
        {
            AddComponent(key, service, implementation, lifestyle, null);
        }

        /// <summary>
        /// Adds a component with the specified services and default initialization immplemented by the Castle Windsor factory. [Castle 1.0 Registration API]
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="service">The interface type that is produced when resolving the implementing type.</param>
        /// <param name="secondaryServiceTypes">Secondary service interface types that implement keyword <see cref="IService"/>.</param>
        /// <param name="implementation">The implementing type.</param>
        /// <param name="lifestyle">A value specifying the life style of the created object.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="secondaryServiceTypes"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementation"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <paramref name="lifestyle"/> is <see cref="LifestyleType.Undefined"/> or the value is invalid.
        /// </exception>
        public void AddComponent(string key, Type service, Type[] secondaryServiceTypes, Type implementation, LifestyleType lifestyle)
        {
            AddComponent(key, service, secondaryServiceTypes, implementation, lifestyle, null);
        }

        /// <summary>
        /// Adds a component with the specified services and default initialization immplemented by the Castle Windsor factory. [Castle 1.0 Registration API]
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="service">The interface type that is produced when resolving the implementing type.</param>
        /// <param name="secondaryServiceTypes">Secondary service interface types that implement keyword <see cref="IService"/>.</param>
        /// <param name="implementation">The implementing type.</param>
        /// <param name="lifestyle">A value specifying the life style of the created object.</param>
        /// <param name="customServiceActivator">An instance of the class use to creat the component instance.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="secondaryServiceTypes"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementation"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <paramref name="lifestyle"/> is <see cref="LifestyleType.Undefined"/> or the value is invalid.
        /// </exception>
        public void AddComponent(string key, Type service, Type[] secondaryServiceTypes, Type implementation, LifestyleType lifestyle, Type customServiceActivator)
        {
            // The primary service goes first, then the secondaries. A null primary is put into the
            // array as it is; only the secondaries array is checked here.
            if (secondaryServiceTypes == null)
            {
                throw new ArgumentNullException("secondaryServiceTypes");
            }

            var services = new List<Type>();
            services.Add(service);
            services.AddRange(secondaryServiceTypes);

            AddComponent(key, services.ToArray(), implementation, lifestyle, customServiceActivator);
        }

        /// <summary>
        /// Adds a component with default initialization immplemented by the Castle Windsor factory. [Castle 1.0 Registration API]
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="classType">The implementing type.</param>
        /// <param name="lifestyle">A value specifying the life style of the created object.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="classType"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <paramref name="lifestyle"/> is <see cref="LifestyleType.Undefined"/> or the value is invalid.
        /// </exception>
        public void AddComponent(string key, Type classType, LifestyleType lifestyle)
        {
            // A null service means the class type is registered as its own service.
            AddComponent(key, null, classType, lifestyle);
        }

        /// <summary>
        /// Adds a component instance.
        /// </summary>
        /// <param name="key">A smaller string id that encapsulate the type that will be used to locate the full qualified type.</param>
        /// <param name="service">The interface type that is produced when resolving the implementing type.</param>
        /// <param name="instance">The component instance.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="service"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="instance"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        public void AddComponentInstance(string key, Type service, object instance)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            // Instance registration means the kernel hands back this exact object and does not
            // build one.
            _kernel.Register(Component.For(service).Named(key).Instance(instance));
        }

        /// <summary>
        /// Remove a previously registered component.
        /// </summary>
        /// <param name="key">The key used to identify the component.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        public void RemoveComponent(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Releases the specified component to allow the component to be noted by the garbage collector.
        /// </summary>
        /// <param name="instance">The instance to release.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="instance"/> is a null reference (Nothing in Visual Basic).</exception>
        public void Release(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            _kernel.ReleaseComponent(instance);
        }

        /// <summary>
        /// Resolves the specifed component to the target type.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>The resolved components.</returns>
        /// <exception cref="InvalidCastException">The resolved component cannot be cast to type <typeparamref name="T"/>.</exception>
        /// <exception cref="ComponentActivatorException">The component type is not in the required state to perform the requested action.</exception>
        public T Resolve<T>()
        {
            // Goes through the Type indexer, so resolution is by service type, not by key.
            return (T)this[typeof(T)];
        }

        /// <summary>
        /// Resolves a service using the specifed key.
        /// </summary>
        /// <param name="key">The key used to locate the component to resolve.</param>
        /// <returns>The resolved component.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="key"/> is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ComponentActivatorException">The component type is not in the required state to perform the requested action.</exception>
        public object Resolve(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            return this[key];
        }

        /// <summary>
        /// Locates the service using the specifed service type.
        /// </summary>
        /// <param name="serviceType">The type to resolve.</param>
        /// <returns>The resolved component.</returns>
        /// <exception cref="ComponentActivatorException">The component type is not in the required state to perform the requested action.</exception>
        public object Resolve(Type serviceType)
        {
            return _kernel.Resolve(serviceType);
        }

        /// <summary>
        /// Resolves a service using the specifed key.
        /// </summary>
        /// <value>The key used to locate the service.</value>
        /// <exception cref="ComponentActivatorException">The component type is not in the required state to perform the requested action.</exception>
        public object this[string key]
        {
            // An empty Arguments object is passed because this resolve by key carries no inline
            // dependencies.
            get { return _kernel.Resolve<object>(key, new Arguments()); }
        }

        /// <summary>
        /// Locates the services using the specifed service type.
        /// </summary>
        /// <value>The service type to resolve.</value>
        /// <exception cref="ComponentActivatorException">The component type is not in the required state to perform the requested action.</exception>
        public object this[Type service]
        {
            get { return Resolve(service); }
        }

        /// <summary>
        /// Set the child container. Typically use to implement a pre-request lifestyle.
        /// </summary>
        /// <param name="child">An instance of <see cref="DependencyContainer"/> that represents the child container.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="child"/> is a null reference (Nothing in Visual Basic).</exception>
        public void AddChildContainer(DependencyContainer child)
        {
            if (child == null)
            {
                throw new ArgumentNullException("child");
            }

            // The child kernel can resolve dependencies that are registered only in this parent.
            _kernel.AddChildKernel(child._kernel);
        }

        public void SetParentResolver(IDependencyResolver parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // The parent registers this container as its child, so it can be any
            // IDependencyResolver, such as the ServiceLocator.
            parent.RegisterChildContainer(this);
        }

        /// <summary>
        /// Registers a child container.
        /// </summary>
        /// <param name="child">An instance of <see cref="DependencyContainer"/> representing the child container.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="child"/> is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentException">The <paramref name="child"/> is not an instance of <see cref="DependencyContainer"/>.</exception>
        void IDependencyResolver.RegisterChildContainer(IDependencyContainer child)
        {
            if (child == null)
            {
                throw new ArgumentNullException("child");
            }

            // Only concrete DependencyContainer instances can be linked, because the link is made
            // between their kernels.
            DependencyContainer cast = child as DependencyContainer;

            if (cast == null)
            {
                throw new ArgumentException("This implementation of IDependencyResolver only accepts DependecyContainer instances as child containers.");
            }

            AddChildContainer(cast);
        }

        /// <summary>
        /// Removes a child container.
        /// </summary>
        /// <param name="child">An instance of <see cref="DependencyContainer"/> representing the child container.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="child"/> is a null reference (Nothing in Visual Basic).</exception>
        public void RemoveChildContainer(DependencyContainer child)
        {
            if (child == null)
            {
                throw new ArgumentNullException("child");
            }

            _kernel.RemoveChildKernel(child._kernel);
        }

        /// <summary>
        /// Determines whether a component with the specified key exists in the container.
        /// </summary>
        /// <param name="key">The key used to identify the service.</param>
        /// <returns><c>true</c> if a component with the specifed keyt exists in the container; otherwise <c>false</c>.</returns>
        public bool HasComponent(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            return _kernel.HasComponent(key);
        }

        /// <summary>
        /// Determines whether a component imlementing a specifed service type has been registered in the container.
        /// </summary>
        /// <param name="serviceType">The service to be locateds.</param>
        /// <returns><c>true</c> if a component implementing the specified service type was registered in the container; otherwise <c>false</c>.</returns>
        public bool HasComponent(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            return _kernel.HasComponent(serviceType);
        }

        /// <summary>
        /// Gets the life-style type for the component with the specifed key.
        /// </summary>
        /// <param name="key">The component key.</param>
        /// <returns>The life-style type</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="key"/> is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentException">The <paramref name="key"/> is invalid; there is no component with the specifed key.</exception>
        public LifestyleType GetLifeStyleType(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // Checked first, so an unknown key gives an ArgumentException with the key in the
            // message.
            if (!HasComponent(key))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The is no component registered with key '{0}'.", key));
            }

            var model = GetComponentModel(key);

            return GetLifeStyleTypeFromComponentModel(model);
        }

        private static LifestyleType GetLifeStyleTypeFromComponentModel(Castle.Core.ComponentModel componentModel)
        {
            if (componentModel == null)
            {
                throw new ArgumentNullException("componentModel");
            }

            // Components registered with AddComponentInstance, or by the constructor, have no
            // "lifestyle" entry and report Undefined.
            var extendedPropery = componentModel.ExtendedProperties["lifestyle"];

            if (extendedPropery == null)
            {
                return LifestyleType.Undefined;
            }

            var lifestyle = (LifestyleType)extendedPropery;

            return lifestyle;
        }

        private string[] GetComponentKeys()
        {
            var graphNodes = _kernel.GraphNodes;

            string[] names = new string[graphNodes.Length];

            for (int i = 0; i < graphNodes.Length; i++)
            {
                var graphNode = graphNodes[i];
                var model = (Castle.Core.ComponentModel)graphNode;
                names[i] = model.Name;
            }

            return names;
        }

        private Castle.Core.ComponentModel GetComponentModel(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            var handler = _kernel.GetHandler(key);

            return handler.ComponentModel;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Repeated Dispose calls do nothing once the kernel has been set to null.
            if (_kernel != null)
            {
                _kernel.Dispose();
            }

            _kernel = null;
        }

        #endregion
    }

    /// <summary>
    /// Represents an operation context.
    /// </summary>
    public sealed class OperationContext : MarshalByRefObject
    {
        #region Static members

        /// <summary>
        /// A fresh GUID per process names the logical-data slot, so this context's slot can never
        /// clash with another name passed to the CallContext helper.
        /// </summary>
        private static readonly string name = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Gets the operation context for the current operation.
        /// </summary>
        /// <value>The <see cref="OperationContext"/> instance in scope for the current operation context. The default value is a null reference (Nothing in Visual Basic).</value>
        internal static OperationContext Current
        {
            get { return _current; }
        }

        private static OperationContext _current
        {
            // Reads through an AsyncLocal, so the value flows to awaited continuations and child
            // tasks started inside the scope, but changes made inside those never flow back to the
            // caller.
            get { return CallContext.LogicalGetData(name) as OperationContext; }
            set { CallContext.LogicalSetData(name, value); }
        }

        /// <summary>
        /// Creates an operation context scope for the specifed action.
        /// </summary>
        /// <param name="action">The action method to scope. This delegate take no parmeters and returns no parameters.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="action"/> is a null reference (Nothing in Visual Basic).</exception>
        public static void Scope(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // The previous context is kept so that scopes can nest. The inner scope shadows the
            // outer one and hands it back when it ends.
            var previous = _current;
            _current = new OperationContext();

            try
            {
                action();
            }
            finally
            {
                // Nested try/finally: if a Finished handler throws, the previous context is still
                // put back before the exception leaves this method.
                try
                {
                    // Raises Finished so per-request handlers subscribed to this context evict
                    // their instances. This must run before the context is swapped back, because
                    // the handlers look at OperationContext.Current while unsubscribing.
                    _current.OnFinished();
                }
                finally
                {
                    _current = previous;
                }
            }
        }

        /// <summary>
        /// Creates an operation context scope for the specifed asynchonous action.
        /// </summary>
        /// <param name="action">The action method to scope. This delegate returns a <see cref="Task"/>.</param>
        /// <returns>A task returned from the specified action.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="action"/> is a null reference (Nothing in Visual Basic).</exception>
        public static Task Scope(Func<Task> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            return ScopeCore(action);
        }

        /// <summary>
        /// Runs the action inside a new operation context and raises Finished once its Task completes.
        /// </summary>
        private static async Task ScopeCore(Func<Task> action)
        {
            // Same nesting rule as the synchronous overload. The finally block runs when the Task
            // returned by the action completes.
            var previous = _current;
            _current = new OperationContext();

            // Any exception thrown synchronously by the action, before it returns a Task, still
            // goes through the finally block below.
            try
            {
                await action();
            }
            finally
            {
                try
                {
                    _current.OnFinished();
                }
                finally
                {
                    _current = previous;
                }
            }
        }

        #endregion

        #region  Construction and Destruction

        private OperationContext()
        {
            Items = new Hashtable();
        }

        #endregion

        #region Properties

        internal IDictionary Items { get; private set; }

        #endregion

        #region Methods

        private void OnFinished()
        {
            if (Finished != null)
            {
                Finished(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Events

        internal event EventHandler Finished;

        #endregion

        #region Logical call context storage based on AsyncLocal.
        private static class CallContext
        {
            /// <summary>
            /// One AsyncLocal per slot name, created on first write and kept for the life of the
            /// process.
            /// </summary>
            private static ConcurrentDictionary<string, AsyncLocal<object>> state = new ConcurrentDictionary<string, AsyncLocal<object>>();

            public static void LogicalSetData(string name, object data)
            {
                // GetOrAdd this to avoid race conditions when asked for this from multiple threads.
                state.GetOrAdd(name, _ => new AsyncLocal<object>()).Value = data;
            }

            public static object LogicalGetData(string name)
            {
                // A name that was never set reads as null. It does not create an AsyncLocal just
                // to read.
                return state.TryGetValue(name, out AsyncLocal<object> data) ? data.Value : null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Per-request storage tied to an OperationContext. Each lifestyle manager keeps one handler in
    /// the context's Items, keyed by its LifestyleId, so every manager stores its own instance.
    /// </summary>
    internal sealed class OperationContextHandler : IRequestContextHandler
    {
        #region Fields

        private RequestContextLifestyleManager _lifestyleManager;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// The constructor is private; handlers come only from Get, which makes sure there is one
        /// per manager per context.
        /// </summary>
        private OperationContextHandler(RequestContextLifestyleManager lifestyleManager)
        {
            _lifestyleManager = lifestyleManager;

            // If an operation context is present, eviction happens when that context finishes.
            // Otherwise it waits until the lifestyle manager is disposed.
            var current = OperationContext.Current;

            if (current != null)
            {
                current.Finished += Context_Finished;
            }
            else
            {
                lifestyleManager.Disposing += LifestyleManager_Disposing;
            }
        }

        #endregion

        #region  Properties

        public object Item { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Throws InvalidOperationException when no OperationContext is in scope. The manager only
        /// calls this after checking that a context exists.
        /// </summary>
        public static OperationContextHandler Get(RequestContextLifestyleManager lifestyleManager)
        {
            if (OperationContext.Current == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The '{0}' class can only be use from a '{1}'.", typeof(OperationContextHandler), typeof(OperationContext)));
            }

            // The LifestyleId Guid is the key. A different key type would miss the entry and a
            // second handler would be created for the same manager.
            var result = OperationContext.Current.Items[lifestyleManager.LifestyleId] as OperationContextHandler;

            if (result == null)
            {
                result = new OperationContextHandler(lifestyleManager);
                OperationContext.Current.Items[lifestyleManager.LifestyleId] = result;
            }

            return result;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The manager is being disposed: release the cached instance and detach, so a later
        /// Finished does not release it a second time.
        /// </summary>
        private void LifestyleManager_Disposing(object sender, EventArgs e)
        {
            Evict();
            UnsubscribeEvents();
        }

        /// <summary>
        /// The operation scope has ended: the per-request instance is released back to the
        /// manager's base release path.
        /// </summary>
        private void Context_Finished(object sender, EventArgs e)
        {
            Evict();
            UnsubscribeEvents();
        }

        #endregion

        /// <summary>
        /// This runs while Finished is being raised, before Scope restores the previous context, so
        /// Current is still the context this handler subscribed to.
        /// </summary>
        private void UnsubscribeEvents()
        {
            if (OperationContext.Current != null)
            {
                OperationContext.Current.Finished -= Context_Finished;
            }

            _lifestyleManager.Disposing -= LifestyleManager_Disposing;
        }

        private void Evict()
        {
            // Item stays null when nothing was resolved in this scope, and then there is nothing
            // to release.
            if (Item != null)
            {
                _lifestyleManager.Evict(Item);
            }
        }
    }

    /// <summary>
    /// Custom Windsor lifestyle behind LifestyleType.PerRequest. It keeps one instance per
    /// OperationContext, or per thread when no context is in scope.
    /// </summary>
    internal class RequestContextLifestyleManager : AbstractLifestyleManager
    {
        private bool _disposed;

        public RequestContextLifestyleManager()
        {
            // A new Guid per manager instance keys the per-context and per-thread storage, so
            // components that each have their own manager never share cached items.
            LifestyleId = System.Guid.NewGuid();
        }

        internal Guid LifestyleId { get; private set; }

        /// <summary>
        /// Resolves the DependencyContainer that its constructor registered as an instance, and
        /// returns the id of the thread that created that container. Thread-based requests are only
        /// allowed from that thread or from a ThreadController thread.
        /// </summary>
        internal int CreatingThread
        {
            // We _can_ cast, as we know the target of this resolve call.
            // Arguments? None, since it's already been registered.
            get { return (Kernel.Resolve(typeof(DependencyContainer)) as DependencyContainer).CreatingThreadId; }
        }

        /// <summary>
        /// Always returns false, so an ordinary container Release never destroys a per-request
        /// instance. Instances are only released through Evict, when their scope ends.
        /// </summary>
        public override bool Release(object instance)
        {
            return false;
        }

        /// <summary>
        /// The first resolve in a scope builds the instance through the base manager and caches it
        /// in the handler. Later resolves in the same scope return that cached object.
        /// </summary>
        public override object Resolve(Castle.MicroKernel.Context.CreationContext context, IReleasePolicy releasePolicy)
        {
            var stateHandler = GetStateHandler();
            var item = stateHandler.Item;
            if (item == null)
            {
                item = base.Resolve(context, releasePolicy);
                stateHandler.Item = item;
            }
            return item;
        }

        public event EventHandler Disposing;

        protected virtual void OnDisposing(EventArgs e)
        {
            if (Disposing != null)
            {
                Disposing(this, e);
            }
        }

        /// <summary>
        /// The _disposed guard means Disposing fires at most once, so handlers cannot evict twice
        /// through this path.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed)
            {
                // Subscribers evict their instances here, while the manager is still usable. The
                // flag is set only after they have run.
                OnDisposing(EventArgs.Empty);
                _disposed = true;
            }
        }

        /// <summary>
        /// This is the only path that really releases a per-request instance, because the public
        /// Release override is a no-op.
        /// </summary>
        internal void Evict(object instance)
        {
            base.Release(instance);
        }

        /// <summary>
        /// Operation scoping wins over the ASP.NET request, then the WCF operation (with
        /// WcfStateAttribute), then thread scoping. Inside OperationContext.Scope, instances are
        /// shared across the async flow rather than per thread.
        /// </summary>
        private IRequestContextHandler GetStateHandler()
        {
            if (OperationContext.Current != null)
            {
                return OperationContextHandler.Get(this);
            }
            else if (HttpContextManager.Current.IsHttpContext)
            {
                return RequestContextHttpHandler.Get(this);
            }
            else if (Communication.WcfOperationState.Current?.EventsEnabled == true)
            {
                return RequestContextWcfHandler.Get(this);
            }
            else
            {
                return RequestContextThreadHandler.Get(this);
            }
        }
    }

    /// <summary>
    /// Per-thread storage used when no OperationContext is in scope. Handlers live in a
    /// [ThreadStatic] table keyed by LifestyleId.
    /// </summary>
    internal class RequestContextThreadHandler : IRequestContextHandler
    {
        /// <summary>
        /// ThreadStatic field initialisers run on only one thread, so the table is created lazily
        /// in ThreadItems instead.
        /// </summary>
        [System.ThreadStatic]
        private static Hashtable _threadItems;

        private static IDictionary ThreadItems
        {
            get
            {
                if (_threadItems == null)
                {
                    _threadItems = new Hashtable();
                }
                return _threadItems;
            }
        }

        #region Fields

        private RequestContextLifestyleManager _lifestyleManager;

        #endregion

        #region Construction and Destruction

        private RequestContextThreadHandler(RequestContextLifestyleManager lifestyleManager, ThreadController threadController)
        {
            _lifestyleManager = lifestyleManager;

            // On a ThreadController thread the item is released when the thread finishes. On the
            // creating thread it is released only when the lifestyle manager is disposed.
            if (threadController != null)
            {
                threadController.ThreadFinished += threadController_ThreadFinished;
            }
            else
            {
                lifestyleManager.Disposing += lifestyleManager_Disposing;
            }
        }

        #endregion

        #region  Properties

        public object Item { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Throws InvalidOperationException when called from neither a ThreadController thread nor
        /// the thread that created the DependencyContainer.
        /// </summary>
        public static RequestContextThreadHandler Get(RequestContextLifestyleManager lifestyleManager)
        {
            var controller = ThreadController.Current;

            // We're not being invoked from a thread controller;
            // Lets see if we're serving up the thread that created it.
            if (controller == null && Thread.CurrentThread.ManagedThreadId != lifestyleManager.CreatingThread)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture,
                                  "The '{0}' class can only be use from a thread method invoke from a '{1}' or from the thread that started the '{2}' instance.", typeof(RequestContextThreadHandler), typeof(ThreadController), typeof(DependencyContainer)));
            }

            // Lookup keyed by LifestyleId in this thread's own table, so other threads never see
            // this handler.
            RequestContextThreadHandler handler = ThreadItems[lifestyleManager.LifestyleId] as RequestContextThreadHandler;

            if (handler == null)
            {
                handler = new RequestContextThreadHandler(lifestyleManager, controller);
                ThreadItems[lifestyleManager.LifestyleId] = handler;
            }

            return handler;
        }

        #endregion

        #region Event handlers

        private void lifestyleManager_Disposing(object sender, EventArgs e)
        {
            Evict();
            _lifestyleManager.Disposing -= lifestyleManager_Disposing;
        }

        /// <summary>
        /// A finished controller thread releases its item and removes its table entry, so its
        /// handler is not reused.
        /// </summary>
        private void threadController_ThreadFinished(object sender, EventArgs e)
        {
            Evict();
            // Removal uses the same LifestyleId key that Get stored the handler under.
            ThreadItems.Remove(_lifestyleManager.LifestyleId);
            ((ThreadController)sender).ThreadFinished -= threadController_ThreadFinished;
        }

        #endregion

        private void Evict()
        {
            if (Item != null)
            {
                _lifestyleManager.Evict(Item);
            }
        }
    }

    /// <summary>
    /// Specifies that a class implements an interface and are required to be registered when the container is contructed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor will set the default lifestyle as <see cref="LifestyleType.Singleton">Singleton</see>.
        /// </remarks>
        public ServiceAttribute()
        {
            // Without service types, ServiceType stays null and the secondary list is empty rather
            // than null, so callers can enumerate it without a null check.
            Lifestyle = LifestyleType.Singleton;
            SecondaryServiceTypes = Type.EmptyTypes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <param name="serviceType">The type of the interface implemented</param>
        /// <remarks>
        /// This constructor will set the default lifestyle as <see cref="LifestyleType.Singleton">Singleton</see>.
        /// </remarks>
        public ServiceAttribute(Type serviceType)
            : this(new[] { serviceType })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <param name="serviceType1">The first service interface type implemented by the type.</param>
        /// <param name="serviceType2">The second service interface type implemented by the type.</param>
        /// <remarks>
        /// This constructor will set the default lifestyle as <see cref="LifestyleType.Singleton">Singleton</see>.
        /// </remarks>
        public ServiceAttribute(Type serviceType1, Type serviceType2)
            : this(new[] { serviceType1, serviceType2 })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <param name="serviceType1">The first service interface type implemented by the type.</param>
        /// <param name="serviceType2">The second service interface type implemented by the type.</param>
        /// <param name="serviceType3">The third service interface type implemented by the type.</param>
        /// <remarks>
        /// This constructor will set the default lifestyle as <see cref="LifestyleType.Singleton">Singleton</see>.
        /// </remarks>
        public ServiceAttribute(Type serviceType1, Type serviceType2, Type serviceType3)
            : this(new[]
			           {
			               serviceType1, serviceType2, serviceType3
			           })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAttribute"/> class.
        /// </summary>
        /// <param name="serviceTypes">Service interface types implemented by the type.</param>
        /// <remarks>
        /// This constructor will set the default lifestyle as <see cref="LifestyleType.Singleton">Singleton</see>.
        /// </remarks>
        [CLSCompliant(false)]
        public ServiceAttribute(params Type[] serviceTypes)
        {
            // An empty array passes this check, but First() below then throws
            // InvalidOperationException. At least one service type is required.
            if (serviceTypes == null)
            {
                throw new ArgumentNullException("serviceTypes");
            }

            // Unlike the parameterless constructor, every typed constructor ends up here, so each
            // starts with the Singleton lifestyle.
            Lifestyle = LifestyleType.Singleton;

            // The first type becomes the primary service and the rest become secondaries. For (IA,
            // IB, IC), ServiceType = IA and SecondaryServiceTypes = { IB, IC }.
            ServiceType = serviceTypes.First();
            SecondaryServiceTypes = serviceTypes.Skip(1).ToArray();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the interface <see cref="Type">type</see> implemented by the attributed class.
        /// </summary>
        /// <value>A <see cref="Type">type</see> representing the serivce interface.</value>
        public Type ServiceType { get; private set; }

        /// <summary>
        /// Gets further interface <see cref="Type">types</see> implemented by the attributed class.
        /// </summary>
        /// <value>An array of <see cref="Type">types</see> representing the otehr serivce interfaces.</value>
        public Type[] SecondaryServiceTypes { get; private set; }

        /// <summary>
        /// Gets and seys the lifestyle the container shoul use when instantiating the attributed class.
        /// </summary>
        /// <value>A value specifiying the <see cref="LifestyleType">lifestyle</see>.</value>
        public LifestyleType Lifestyle { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a service used by the <see cref="ServiceLocator"/> which registeres the same component with the container when initialized.
    /// </summary>
    public sealed class ServiceDefinition : ServiceDefinitionBase
    {
        #region  Construction and Destruction

        /// <summary>
        /// Intializes a new instance of the <see cref="ServiceDefinition"/> class.
        /// </summary>
        /// <param name="serviceType">The service interface <see cref="Type">type</see> locating the component.</param>
        /// <param name="implementingType">The implementing <see cref="Type">type</see> instantiated by the container when a component implementing the service is requested.</param>
        /// <param name="secondaryServiceTypes">Secondary service interface <see cref="Type">types</see> locating the component.</param>
        /// <exception cref="ArgumentException">
        /// <para>
        /// The <paramref name="serviceType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementingType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="secondaryServiceTypes"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// </exception>
        public ServiceDefinition(Type serviceType, Type implementingType, Type[] secondaryServiceTypes)
            : base(serviceType, secondaryServiceTypes)
        {
            Initialize(implementingType);
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="ServiceDefinition"/> class.
        /// </summary>
        /// <param name="serviceType">The service interface <see cref="Type">type</see> locating the component.</param>
        /// <param name="implementingType">The implementing <see cref="Type">type</see> instantiated by the container when a component implementing the service is requested.</param>
        /// <exception cref="ArgumentException">
        /// <para>
        /// The <paramref name="serviceType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="implementingType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// </exception>
        public ServiceDefinition(Type serviceType, Type implementingType)
            : base(serviceType)
        {
            Initialize(implementingType);
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="ServiceDefinition"/> class.
        /// </summary>
        /// <param name="key">The key used to locate the component.</param>
        /// <param name="serviceType">The service interface <see cref="Type">type</see> locating the component.</param>
        /// <param name="implementingType">The implementing <see cref="Type">type</see> instantiated by the container when a component implementing the service is requested.</param>
        /// <param name="secondaryServiceTypes">Secondary service interface <see cref="Type">types</see> locating the component.</param>
        /// <exception cref="ArgumentException">
        /// <para>
        /// The <paramref name="serviceType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="key"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// </exception>
        public ServiceDefinition(string key, Type serviceType, Type implementingType, Type[] secondaryServiceTypes)
            : base(key, serviceType, secondaryServiceTypes)
        {
            Initialize(implementingType);
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="ServiceDefinition"/> class.
        /// </summary>
        /// <param name="key">The key used to locate the component.</param>
        /// <param name="serviceType">The service interface <see cref="Type">type</see> locating the component.</param>
        /// <param name="implementingType">The implementing <see cref="Type">type</see> instantiated by the container when a component implementing the service is requested.</param>
        /// <exception cref="ArgumentException">
        /// <para>
        /// The <paramref name="serviceType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="key"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// </exception>
        public ServiceDefinition(string key, Type serviceType, Type implementingType)
            : base(key, serviceType)
        {
            Initialize(implementingType);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="Type"/> of the class the container should instantiate when locating a component implementing the service.
        /// </summary>
        /// <value>A <see cref="Type"/> representing the implementing class.</value>
        public Type ImplementingType { get; private set; }

        /// <summary>
        /// Gets and sets the <see cref="LifestyleType">lifestyle</see> used by the container.
        /// </summary>
        /// <value>A value specifying the <see cref="LifestyleType">lifestyle</see>.</value>
        public override LifestyleType Lifestyle { get; set; }

        /// <summary>
        /// Gets and sets the actial custom service activator that should be registered with for this component.
        /// </summary>
        /// <value>A <see cref="Type"/> representing the custome service activator.</value>
        public Type CustomServiceActivator { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Shared by all constructors. A null implementing type throws here, after the base
        /// constructor has already checked the key and service types.
        /// </summary>
        private void Initialize(Type implementingType)
        {
            if (implementingType == null)
            {
                throw new ArgumentNullException("implementingType");
            }

            ImplementingType = implementingType;
            // Singleton is the default. Callers change it afterwards through the Lifestyle setter.
            Lifestyle = LifestyleType.Singleton;
        }

        #endregion
    }

    /// <summary>
    /// Represents abtract representation of a service for the <see cref="ServiceLocator"/>.
    /// </summary>
    public abstract class ServiceDefinitionBase
    {
        #region Properties

        /// <summary>
        /// Gets the unique key used to locate the component.
        /// </summary>
        /// <value>A <see cref="string"/> representing the key.</value>
        public string Key { get; private set; }

        /// <summary>
        /// Gets the <see cref="Type">type</see> implemening the service.
        /// </summary>
        /// <value>A <see cref="Type">type</see> representing the implemented service.</value>
        public Type ServiceType { get; private set; }

        /// <summary>
        /// Gets the additional interface <see cref="Type">types</see> implemening the service.
        /// </summary>
        /// <value>An array of <see cref="Type">types</see> representing the additional implemented service.</value>
        public Type[] SecondaryServiceTypes { get; private set; }

        /// <summary>
        /// Gets and sets the preferred <see cref="LifestyleType">lifestyle</see> of the container when instatiating instances of the implementing type.
        /// </summary>
        /// <value>A value specifying the <see cref="LifestyleType">lifestyle</see>.</value>
        public abstract LifestyleType Lifestyle { get; set; }

        #endregion

        #region  Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDefinitionBase"/> class.
        /// </summary>
        /// <param name="key">The unique identifier the container should yse for the service.</param>
        /// <param name="serviceType">The service type the container key should resolve to when asked for a component by the key indetifier.</param>
        /// <param name="secondaryServiceTypes">The service types the container key should resolve to when asked for a component by the key indetifier.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="serviceType"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="secondaryServiceTypes"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        protected ServiceDefinitionBase(string key, Type serviceType, Type[] secondaryServiceTypes)
        {
            // Null checks run in the order key, service type, secondaries. When a key is derived,
            // GetServiceKey has already rejected a null service type.
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            // An empty array is allowed and means the component is registered under ServiceType
            // only.
            if (secondaryServiceTypes == null)
            {
                throw new ArgumentNullException("secondaryServiceTypes");
            }

            Key = key;
            ServiceType = serviceType;
            SecondaryServiceTypes = secondaryServiceTypes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDefinitionBase"/> class.
        /// </summary>
        /// <param name="key">The unique identifier the container should yse for the service.</param>
        /// <param name="serviceType">The service type the container key should resolve to when asked for a component by the key indetifier.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="serviceType"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="key"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        protected ServiceDefinitionBase(string key, Type serviceType)
            : this(key, serviceType, Type.EmptyTypes)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDefinitionBase"/> class.
        /// </summary>
        /// <param name="serviceType">The service type the container key should resolve to when asked for a component by the key indetifier.</param>
        /// <param name="secondaryServiceTypes">The service types the container key should resolve to when asked for a component by the key indetifier.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// The <paramref name="serviceType"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="secondaryServiceTypes"/> is a null reference (Nothing in Visual Basic).
        /// </para>
        /// </exception>
        protected ServiceDefinitionBase(Type serviceType, Type[] secondaryServiceTypes)
            : this(GetServiceKey(serviceType), serviceType, secondaryServiceTypes)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDefinitionBase"/> class.
        /// </summary>
        /// <param name="serviceType">The service type the container key should resolve to when asked for a component by the key indetifier.</param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="serviceType"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        protected ServiceDefinitionBase(Type serviceType)
            : this(serviceType, Type.EmptyTypes)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Derives the default key from the type's simple name. The leading "I" is dropped only for
        /// interfaces: IFoo gives "Foo", while a class named Item keeps "Item".
        /// </summary>
        private static string GetServiceKey(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            string key = serviceType.Name;

            // The length check keeps key[0] from failing on an empty name.
            if (serviceType.IsInterface && key.Length > 0 && key[0] == 'I')
            {
                key = key.Substring(1);
            }

            return key;
        }

        #endregion
    }

    /// <summary>
    /// Represents a service used by the <see cref="ServiceLocator"/> which registeres a component instance with the container when initialized
    /// </summary>
    public sealed class ServiceInstance : ServiceDefinitionBase
    {
        #region  Construction and Destruction

        /// <summary>
        /// Intializes a new instance of the <see cref="ServiceInstance"/> class.
        /// </summary>
        /// <param name="serviceType">The service interface <see cref="Type"/> locating the component.</param>
        /// <param name="instance">The instance of the component that the container should use when asked for a component implementing the service.</param>
        /// <exception cref="ArgumentException">
        /// <para>
        /// The <paramref name="serviceType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="instance"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// </exception>
        public ServiceInstance(Type serviceType, object instance)
            : base(serviceType)
        {
            Initialize(instance);
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="ServiceInstance"/> class.
        /// </summary>
        /// <param name="key">The key used to locate the component.</param>
        /// <param name="serviceType">The service interface <see cref="Type"/> locating the component.</param>
        /// <param name="instance">The instance of the component that the container should use when asked for a component implementing the service.</param>
        /// <exception cref="ArgumentException">
        /// <para>
        /// The <paramref name="serviceType"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="instance"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The <paramref name="key"/> is a <see langword="null">null reference</see> (<see langword="Nothing"/> in Visual Basic).
        /// </para>
        /// </exception>
        public ServiceInstance(string key, Type serviceType, object instance)
            : base(key, serviceType)
        {
            Initialize(instance);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance of the component that should be use when asked for a component implementing the service of the isntance.
        /// </summary>
        /// <value>An object representing the component instance to use.</value>
        public object Instance { get; private set; }

        /// <summary>
        /// Gets the <see cref="LifestyleType">lifestyle</see>, which for is always <see cref="LifestyleType.Singleton"/> for a <see cref="ServiceInstance"/>.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The <see cref="LifestyleType"/> for a <see cref="ServiceInstance"/> cannot be changed, it will always be <see cref="LifestyleType.Singleton"/>.
        /// </exception>
        public override LifestyleType Lifestyle
        {
            // Instances are registered as prebuilt objects, so only Singleton describes them; the
            // setter throws rather than accept another value.
            get { return LifestyleType.Singleton; }
            set { throw new InvalidOperationException("The lifestyle of a service instance cannot be changed."); }
        }

        #endregion

        /// <summary>
        /// Instance is the only non-null check added here; the key and service type were already
        /// checked by the base constructor.
        /// </summary>
        private void Initialize(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            Instance = instance;
        }
    }

    /// <summary>
    /// Represents a locator providing lazy lookup services.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The services are read from the <see cref="IServiceRegistry"/> passed to the constructor when the locator is first used.
    /// </para>
    /// </remarks>
    public sealed class ServiceLocator : IServiceLocator, IDependencyResolver, IDisposable
    {
        #region Fields

        private IServiceRegistry _serviceRegistry;

        private IDependencyContainer _container;

        private volatile bool _registered;

        /// <summary>
        /// A private lock object, so outside code cannot lock on it and block the lazy
        /// initialisation.
        /// </summary>
        private readonly object _registrationlock = new object();

        #endregion

        #region  Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceLocator"/> class.
        /// </summary>
        public ServiceLocator(IServiceRegistry serviceRegistry)
        {
            if (serviceRegistry == null)
            {
                throw new ArgumentNullException("serviceRegistry");
            }

            _serviceRegistry = serviceRegistry;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resolves an instance of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type used to locate the component.</typeparam>
        /// <returns>An instance of type <typeparamref name="T"/>.</returns>
        /// <remarks>
        /// Dependcies of contructor arguments will automatically be located and injected when instances has been registered with the locator.
        /// </remarks>
        public T Resolve<T>()
        {
            EnsureServiceRegistration();
            // Cast to IDependencyResolver to reach its generic Resolve; the container field is
            // typed as IDependencyContainer.
            return ((IDependencyResolver)_container).Resolve<T>();
        }

        /// <summary>
        /// Resolves an instance of the specified type.
        /// </summary>
        /// <param name="serviceType">The type used to locate the component.</param>
        /// <returns>An instance of the specified type.</returns>
        /// <remarks>
        /// Dependcies of contructor arguments will automatically be located and injected when instances has been registered with the locator.
        /// </remarks>
        public object Resolve(Type serviceType)
        {
            EnsureServiceRegistration();
            return _container[serviceType];
        }

        /// <summary>
        /// Releases the instance.
        /// </summary>
        /// <param name="instance">Instance to release.</param>
        public void Release(object instance)
        {
            // Releasing also triggers initialisation, so Release before any Resolve builds the
            // container.
            EnsureServiceRegistration();
            _container.Release(instance);
        }

        /// <summary>
        /// Registers the child container.
        /// </summary>
        /// <param name="child">Child container to register.</param>
        public void RegisterChildContainer(IDependencyContainer child)
        {
            EnsureServiceRegistration();
            // Forces initialisation before a child can be linked, so the child attaches to the
            // container that holds the registered services.
            _container.RegisterChildContainer(child);
        }

        /// <summary>
        /// Sets the parent resolver.
        /// </summary>
        /// <param name="parent">The parent of this object.</param>
        public void SetParentResolver(IDependencyResolver parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // The container must exist before the parent can adopt it as a child.
            EnsureServiceRegistration();
            parent.RegisterChildContainer(_container);
        }

        /// <summary>
        /// Ensure that services are registered.
        /// </summary>
        private void EnsureServiceRegistration()
        {
            // Fast path without a lock once registration is done. Every public member passes
            // through here first, so the registry is read on first use rather than at
            // construction.
            if (_registered)
            {
                return;
            }

            // Double-checked lock, so concurrent first callers build the container and register
            // the services only once.
            lock (_registrationlock)
            {
                if (_registered)
                {
                    return;
                }

                _container = new DependencyContainer();
                RegisterServices();
                _registered = true;
            }
        }

        /// <summary>
        /// Registers registered services.
        /// </summary>
        private void RegisterServices()
        {
            // Each item in Services is cast to ServiceDefinition; an item of any other type makes
            // the foreach throw InvalidCastException.
            foreach (ServiceDefinition definition in _serviceRegistry.Services)
            {
                // Secondary types are never null here, because the base constructor rejects null
                // and defaults to an empty array.
                _container.AddComponent(definition.Key,
                    definition.ServiceType,
                    definition.SecondaryServiceTypes,
                    definition.ImplementingType,
                    definition.Lifestyle,
                    definition.CustomServiceActivator);
            }

            // Instances are registered after the definitions, each under its own key.
            foreach (ServiceInstance instance in _serviceRegistry.ServiceInstances)
            {
                _container.AddComponentInstance(instance.Key,
                    instance.ServiceType,
                    instance.Instance
                    );
            }

            // Registered last, under the fixed key "IDependencyContainer", as transient. Resolving
            // IDependencyContainer builds a new DependencyContainer each time, not this one. A
            // registry entry that already uses this key makes the registration collide.
            _container.AddComponent("IDependencyContainer", typeof(IDependencyContainer), typeof(DependencyContainer), LifestyleType.Transient);
        }

        /// <summary>
        /// Closes the container.
        /// </summary>
        private void CloseContainer()
        {
            // Setting _container to null means a later call on the locator builds and registers a
            // new container.
            if (_container != null)
            {
                _registered = false;
                _container.Dispose();
                _container = null;
            }
        }

        #endregion


        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Disposal leaves the locator reusable: the next call that needs the container builds
            // a new one from the same registry.
            CloseContainer();
        }

        #endregion
    }
}
