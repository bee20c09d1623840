using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Castle.DynamicProxy;

namespace DraneTia.Shared.Service
{
	/// <summary>
	/// Constructs client service proxies from a series of parameters and a collection of metadata types contained within an assembly.
	/// </summary>
	/// <typeparam name="TConnectionSettings">Type of connection settings to use.</typeparam>
	[ComVisible(true)]
	public class ServiceFactory<TConnectionSettings> : IDisposable
        where TConnectionSettings: ConnectionSettings
    {
        #region Private members

        /// <summary>
        /// Shared by every factory so that generated proxy types are cached and reused.
        /// </summary>
        private static readonly ProxyGenerator _proxyGenerator = new ProxyGenerator();
        private readonly Dictionary<ServiceInfo, Object> _channelFactories =
            new Dictionary<ServiceInfo, Object>();
	    /// <summary>
	    /// Guards only the cache lookup and insertion; Dispose iterates the cache without taking
	    /// this lock.
	    /// </summary>
	    private readonly Object _channelFactoriesLock = new object();
        private readonly TConnectionSettings _connectionSettings;
        private readonly IFaultExceptionResolver _faultExceptionResolver;
        private Boolean _disposed;
		#endregion Private members
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ServiceFactory class.
        /// </summary>
        /// <param name="connectionSettings">
        /// Connection settings to be used for creating a WCF connection binding.
        /// </param>
        /// <param name="faultExceptionResolver">
        /// Object for resolving exceptions thrown on the server. If this argument is null, the server exceptions 
        /// are wrapped into ServiceException and thrown by the WcfServiceInterceptor interceptor.
        /// </param>
        public ServiceFactory(TConnectionSettings connectionSettings, 
            IFaultExceptionResolver faultExceptionResolver)
        {
            if (connectionSettings == null)
                throw new ArgumentNullException("connectionSettings");

            this._connectionSettings = connectionSettings;
            this._faultExceptionResolver = faultExceptionResolver;
        }
		#endregion Constructors
        #region Public methods

        /// <summary>
        /// Creates the client service proxy for the specified service. 
        /// Generic parameter must match the service contract interface.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param> 
        /// <typeparam name="T">
        /// Generic parameter matching service contract. This is typically a client interface that is a subset of a service interface. 
        /// It only declares methods that the client is interested in using. If this argument is not an interface or if it does not 
        /// match the service contract, it will not be possible to correctly create the proxy.
        /// </typeparam> 
        /// 
        /// <returns>
        /// A created proxy that is cast to the type of the service contract.
        /// </returns>
        public T CreateService<T>(string serviceName)
            where T : class
        {
            var serviceInfo = new ServiceInfo<T>(serviceName);

            return CreateServiceProxy(serviceInfo);
        }
		#endregion Public methods
        #region Protected

        /// <summary>
        /// Creates a WCF binding for a particular service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="connectionSettings">Connection informations.</param>
        protected virtual System.ServiceModel.Channels.Binding CreateBinding(
            string serviceName, TConnectionSettings connectionSettings)
        {
            if (string.IsNullOrEmpty(serviceName))
                throw new ArgumentException("serviceName is mandatory");
            if (connectionSettings == null)
                throw new ArgumentNullException("connectionSettings");

            // Transport security means the base address must be https.
            var basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);

            // binding setup
            basicHttpBinding.Name = serviceName;
            basicHttpBinding.OpenTimeout = connectionSettings.OpenTimeout;
            basicHttpBinding.CloseTimeout = connectionSettings.CloseTimeout;
            basicHttpBinding.SendTimeout = connectionSettings.SendTimeout;
			basicHttpBinding.MaxReceivedMessageSize = connectionSettings.MaxReceivedMessageSize;

            // http specific configuration
            basicHttpBinding.UseDefaultWebProxy = connectionSettings.UseDefaultWebProxy;
            basicHttpBinding.ProxyAddress = connectionSettings.ProxyAddress;
            basicHttpBinding.BypassProxyOnLocal = connectionSettings.BypassProxyOnLocal;

            return basicHttpBinding;
        } 
        #endregion Protected
	    #region Private

        // create wcf service proxy
        private T CreateServiceProxy<T>(ServiceInfo<T> serviceInfo)
            where T : class
        {
            // The factory is cached per contract type and service name, but every call opens a new
            // channel.
            var factory = GetChannelFactory(serviceInfo);
            var communicationChannel = factory.CreateChannel();

			return CreateChannelProxy<T>(communicationChannel);
        }

        // gets a WCF channel factory for a given service info
        private ChannelFactory<T> GetChannelFactory<T>(ServiceInfo<T> serviceInfo)
        {
            lock(_channelFactoriesLock)
            {
                object cachedFactory;
                if (_channelFactories.TryGetValue(serviceInfo, out cachedFactory))
                    return (ChannelFactory<T>) cachedFactory;

                // Built under the lock, so concurrent first calls for the same service build only
                // one factory.
                var newFactory = BuildChannelFactory<T>(serviceInfo, this._connectionSettings);

                _channelFactories.Add(serviceInfo, newFactory);
                return newFactory;
            }
        }

        // builds a channel factory
        private ChannelFactory<T> BuildChannelFactory<T>(
            ServiceInfo serviceInfo, TConnectionSettings settings)
        {
            // Path.Combine joins the URL, so a base address ending in a separator and a relative
            // service name give a single join point.
            var binding = CreateBinding(
                Path.GetFileNameWithoutExtension(serviceInfo.ServiceName), settings);
            var endpoint = new EndpointAddress(new Uri(Path.Combine(settings.BaseAddress,
                serviceInfo.ServiceName)));
            var factory = new ChannelFactory<T>(binding, endpoint);

            ConfigureChannelFactory(factory);
            return factory;
        }
        #endregion Private

	    /// <summary>
	    /// Configures the channel factory.
	    /// </summary>
	    /// <param name="channelFactory">Channel factory to configure.</param>
        protected virtual void ConfigureChannelFactory(ChannelFactory channelFactory)
        { }

		// creates a proxy for the wcf communication channel that was constructed
		private T CreateChannelProxy<T>(T communicationChannel)
            where T : class
		{
			// IDisposable is added so callers can dispose the proxy even though the contract
			// interface does not declare it.
			return (T)_proxyGenerator.CreateInterfaceProxyWithTargetInterface(
                typeof(T), new[] { typeof(IDisposable) }, communicationChannel, ProxyGenerationOptions.Default,
                new WcfServiceInterceptor(this._faultExceptionResolver));
		}

        #region IDisposable

        /// <summary>
        /// Releases the resources associated with the service factory. 
        /// Existing channel factories will be closed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the ServiceFactory and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(Boolean disposing)
        {
            // The flag makes repeat calls do nothing, so the factories are closed only once.
            if (disposing && !this._disposed)
            {
                this._disposed = true;
                DisposeChannelFactories();
            }
        }

        // disposes channel factories
        private void DisposeChannelFactories()
        {
            foreach (ChannelFactory factory in _channelFactories.Values)
            {
                try
                {
                    // Close is tried first; on a communication error or timeout the factory is
                    // aborted so it is still released.
                    try { factory.Close(); }
                    catch (CommunicationException) { factory.Abort(); }
                    catch (TimeoutException) { factory.Abort(); }
                }
                catch
                {
                    // at that time we catch all other exceptions in order to finish execution
                }
            }
        }
        #endregion IDisposable
	}
}
