using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DraneTia.Ralrenex
{
    #region ClientChannel<TService>

    /// <summary>
    /// The generic service implementation.
    /// </summary>
    /// <typeparam name="TService">Type of service</typeparam>
    internal class ClientChannel<TService>
        : IDisposable
    {
        private ChannelFactory<TService> _channelFactory;

        #region Constructor(s)

        /// <summary>
        /// Create specific instance using the configured service endpoint.
        /// </summary>
        /// <param name="address">Uri address of service.</param>
        public ClientChannel(Uri address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            Initialize(default(Configuration), address);
        }

        /// <summary>
        /// Create specific instance using the configured service endpoint.
        /// </summary>
        /// <param name="configuration">Configuration</param>
        /// <param name="address">Uri address of service.</param>
        public ClientChannel(Configuration configuration, Uri address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            Initialize(configuration, address);
        }

        /// <summary>
        /// Create specific instance using the configured service endpoint.
        /// </summary>
        public ClientChannel()
        {
            Initialize(default(Configuration), default(Uri));
        }

        /// <summary>
        /// Create specific instance using the configured service endpoint.
        /// </summary>
        /// <param name="configuration">Configuration</param>
        public ClientChannel(Configuration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            Initialize(configuration, default(Uri));
        }

        #endregion

        #region Member(s)

        /// <summary>
        /// Initializes the instance by creating the channel factory and the service channel.
        /// </summary>
        private void Initialize(global::System.Configuration.Configuration configuration, Uri address)
        {
            // The factory is created before the address check, so a null address still leaves a
            // factory that Dispose will close.
            _channelFactory = new CustomConfigurationChannelFactory<TService>(configuration);

            // Only the parameterless and configuration-only constructors reach this check with a
            // null address, so both always throw here.
            if (address == null)
            {
                throw new ArgumentException(global::DraneTia.Ralrenex.Properties.Resources.ExceptionServiceAddressMustBeSpecified);
            }

            // The address given here overrides any endpoint address from configuration.
            _channelFactory.Endpoint.Address = new EndpointAddress(address);

            Service = _channelFactory.CreateChannel();
        }

        /// <summary>
        /// Actual service.
        /// </summary>
        public TService Service { get; private set; }

        /// <summary>
        /// Actual state of the channel
        /// </summary>
        [SuppressMessage(category: "Usage", checkId: "CA2214")]
        public CommunicationState State
        {
            // Before Initialize has created a channel, the state reads as Created rather than
            // throwing.
            get
            {
                if (Service == null)
                {
                    return CommunicationState.Created;
                }

                // The generated proxy from CreateChannel implements IChannel, which makes this
                // cast hold.
                return ((IChannel)Service).State;
            }
        }

        #endregion

        /// <summary>
        /// Closes service channel
        /// At closing we will also dispose the service
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes service channel
        /// </summary>
        /// <param name="disposing">true = explicity call</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only explicit Dispose calls release the channel and factory.
            if (!disposing)
            {
                return;
            }

            // The state is read before the channel is disposed, because afterwards it can no
            // longer tell whether the channel had faulted.
            var state = State;
            try
            {
                // if the module has an idisposable, disp it
                if (Service is IDisposable disposable)
                {
                    disposable.Dispose();
                }

                // Clearing Service makes State report Created from here on.
                Service = default;
            }
            catch (CommunicationObjectFaultedException)
            {
                // unfortunately, you can't check if a channel is closed
                // before calling Close... May throw a
                // CommunicationObjectFaultedException or a
                // CommunicationException
                return;
            }
            finally
            {
                // The factory is released even when disposing the channel threw.
                try
                {
                    if (_channelFactory != null)
                    {
                        // Closing a faulted factory throws, so it is aborted instead.
                        if (state == CommunicationState.Faulted)
                        {
                            _channelFactory.Abort();
                        }
                        else
                        {
                            _channelFactory.Close();
                        }
                    }
                }
                catch (CommunicationObjectFaultedException)
                {
                    // nothing to do about it
                }
                catch (CommunicationException)
                {
                    // nothing to do about it
                }
                catch (TimeoutException)
                {
                    // normal
                }
                finally
                {
                    // Clearing the field makes a second Dispose skip the factory.
                    _channelFactory = null;
                }
            }
        }
    }

    #endregion
}
