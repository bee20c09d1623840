using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;

using ConnectionSettings = DraneTia.Shared.Service.ConnectionSettings;

namespace DraneTia.SbrPortal
{
	/// <summary>
	/// Provides the code equivalent of the configuration for the SBRPortal service endpoints as found in:
	/// System.Configuration/ConfigurationManager.GetSection("system.serviceModel/bindings/basicHttpBinding/binding/security");
	/// System.Configuration/ConfigurationManager.GetSection("system.serviceModel/client/endpoint");
	/// </summary>
	class CustomConfigurationChannelFactory<TChannel> : ChannelFactory<TChannel>, ICustomConfigurationChannelFactory<TChannel>
	{
        #region Inner Types
        private class EndpointConfiguration
        {
            public string ContractName { get; set; }
            public string RelativeAddress { get; set; }
        }
        #endregion

        #region Private Constants
        /// <summary>
        /// Maps a contract configuration name to its path below the base address. A contract not
        /// listed here gets no binding, address or name from CreateDescription.
        /// </summary>
        private static readonly EndpointConfiguration[] _endpointConfigurations = new EndpointConfiguration[] 
        {
            new EndpointConfiguration 
            { 
                ContractName = "SbrAnnouncementService.AnnouncementServicePortType", 
                RelativeAddress = "SBRGateway/services/AnnouncementService.AnnouncementServiceHttpSoap11Endpoint/" 
            },
            new EndpointConfiguration 
            { 
                ContractName = "SbrUploadService.DocumentUploadServicePortType", 
                RelativeAddress = "SBRGateway/services/DocumentUploadService.DocumentUploadServiceHttpSoap11Endpoint/" 
            },
            new EndpointConfiguration 
            { 
                ContractName = "SbrStatusService.StatusServicePortType", 
                RelativeAddress = "SBRGateway/services/StatusService.StatusServiceHttpSoap11Endpoint/" 
            }
        };
		#endregion

		#region Private Members / Properties
		ConnectionSettings _connectionSettings;
		#endregion

		#region Construction

		/// <summary>
		/// Creates a new CustomConfigurationChannelFactory instance.
		/// </summary>
		public CustomConfigurationChannelFactory(ConnectionSettings connectionSettings)
			: base(typeof(TChannel))
		{
			// The settings must be stored before InitializeEndpoint, because initialization calls
			// CreateDescription, which reads them for the binding and the address.
			_connectionSettings = connectionSettings;
			// Use empty binding and remote address during initialization. These will be set in the overridden
			// CreateDescription() method based on hard-coded information and configuration.
			// This allows several different combinations of proxy, timeouts etc. to be used
			// without reconfiguring anything.
			InitializeEndpoint((string)null, (EndpointAddress)null);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Helper method to create an instance of the strongly-typed proxy object using the configured
		/// endpoint address.
		/// </summary>
		public TChannel CreateChannelWithCurrentEndpoint()
		{
			return CreateChannel(Endpoint.Address);
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Overridden to provide the dynamic default binding and endpoint address configuration
		/// that cannot be set statically via the generated proxy configuration attributes.
		/// The default binding and endpoint address will only be used if the static configuration
		/// attributes are not set for the contract being created.
		/// </summary>
		protected override ServiceEndpoint CreateDescription()
		{
			// The base description only fills what the contract attributes specify, so Binding or
			// Address may still be null here.
			var endpoint = base.CreateDescription();

			// Mono's ChannelFactory<T>(Type) constructor already calls CreateDescription, before the
			// settings are stored; the InitializeEndpoint call that follows configures the endpoint.
			if (_connectionSettings == null)
			{
				return endpoint;
			}

			// Configure the endpoint dynamically if that has not been done statically.
			// If there are hard-coded endpoint addresses in custom configuration these will be used.
			// If there are hard-coded endpoint addresses in the proxy generation attributes these will be used.
			string contractName = endpoint.Contract.ConfigurationName;
			var configuration = GetEndpointConfiguration(contractName);
			// An unlisted contract comes back unconfigured, and creating a channel from it will
			// then fail for lack of binding or address.
			if (configuration != null)
			{
				// Only a missing binding is replaced; one supplied statically is kept.
				if (endpoint.Binding == null)
				{
					endpoint.Binding = CreateBasicHttpsBinding(configuration.ContractName, _connectionSettings);
				}

				if (endpoint.Address == null)
				{
					endpoint.Address = new EndpointAddress(BuildEndpointAddress(configuration.RelativeAddress));
				}
				// The endpoint is named after the contract, which is also the name the binding is
				// given.
				endpoint.Name = contractName;
			}

			return endpoint;
		}

        private Uri BuildEndpointAddress(string relativeAddress)
        {
            Uri result = null;
            Uri baseAddress = new Uri(_connectionSettings.BaseAddress.TrimEnd('/') + "/");
            result = new Uri(baseAddress, relativeAddress);
            return result;
        }

        private static EndpointConfiguration GetEndpointConfiguration(string contractName)
        {
            EndpointConfiguration result = null;
            // Linear search returning the first match. A name that matches no entry yields null.
            for (int index = 0; index < _endpointConfigurations.Length; index++)
            {
                if (_endpointConfigurations[index].ContractName == contractName)
                {
                    result = _endpointConfigurations[index];
                    break;
                }
            }
            return result;
        }

		private static BasicHttpBinding CreateBasicHttpsBinding(string bindingName, ConnectionSettings connectionSettings)
		{
			// Transport mode means HTTPS only, so the base address must use the https scheme.
			var httpsBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport)
			{
				Name = bindingName,
				OpenTimeout = connectionSettings.OpenTimeout,
				CloseTimeout = connectionSettings.CloseTimeout,
				SendTimeout = connectionSettings.SendTimeout,
                ReceiveTimeout = TimeSpan.FromMinutes(10),
				MaxReceivedMessageSize = connectionSettings.MaxReceivedMessageSize,
				UseDefaultWebProxy = connectionSettings.UseDefaultWebProxy,
				ProxyAddress = connectionSettings.ProxyAddress,
				BypassProxyOnLocal = connectionSettings.BypassProxyOnLocal,
				TextEncoding = Encoding.UTF8
			};
			// The string-content quota is raised to the message size limit so that a large single
			// string, such as a base64 document, is not rejected below that limit.
			httpsBinding.ReaderQuotas.MaxStringContentLength = connectionSettings.MaxReceivedMessageSize;
			return httpsBinding;
		}
		#endregion
    }
}
