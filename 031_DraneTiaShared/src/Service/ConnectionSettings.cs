using System;
using System.Runtime.InteropServices;

namespace DraneTia.Shared.Service
{
    /// <summary>
    /// Contains conection informations, which is needed by <see cref="ServiceFactory{TConnectionSettings}"/> 
    /// to construct client service proxies.
    /// </summary>
    [ComVisible(true)]
    public class ConnectionSettings
    {
        #region Properties

        /// <summary>
        /// Gets or sets the base address of the service.
        /// </summary>
        public String BaseAddress { get; set; }

        /// <summary>
        /// Gets or sets a System.TimeSpan value that specifies the interval of time 
        /// that the System.ServiceModel.Channels.Binding allots for connections to open.
        /// </summary>
        public TimeSpan OpenTimeout { get; set; }

        /// <summary>
        /// Gets or sets a System.TimeSpan value that specifies the interval of time 
        /// that the System.ServiceModel.Channels.Binding allots for connections to close.
        /// </summary>
        public TimeSpan CloseTimeout { get; set; }

        /// <summary>
        /// Gets or sets a System.TimeSpan value that specifies the interval of time 
        /// that the System.ServiceModel.Channels.Binding allots for write operations to complete.
        /// </summary>
        public TimeSpan SendTimeout { get; set; }

        // System.ServiceModel.HttpBindingBase specific 

        /// <summary>
        /// Indicates whether the request should be transferred over the network to the 
        /// System.ServiceModel.HttpBindingBase.ProxyAddress for most local IP addresses. For Internet Explorer, 
        /// the value of the System.ServiceModel.HttpBindingBase.BypassProxyOnLocal property is the 
        /// opposite of the Internet Options Local Intranet Bypass option.
        /// </summary>
        public bool BypassProxyOnLocal { get; set; }

        /// <summary>
        /// Gets or sets the Uri of a proxy through which the communication should be routed.
        /// </summary>
        public Uri ProxyAddress { get; set; }

        /// <summary>
        /// Indicates whether the default web proxy should be automatically used if System.ServiceModel.HttpBindingBase.ProxyAddress is set to null.
        /// </summary>
        public bool UseDefaultWebProxy { get; set; }

        /// <summary>
        /// Gets or sets the maximum size, in bytes, for a message that can be received on a channel configured with this binding.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        #endregion Properties
    }
}
