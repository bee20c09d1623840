/*
 * Builds a service channel for a given address, loading configuration from the assembly that
 * defines the service contract.
 */
using System;
using DraneTia.CytaDor.Shared;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// wrapper for establishing and tracking channels
    /// </summary>
    internal class ChannelFactory
    {
        internal static ClientChannel<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType> Create(string address)
        {
            var configurationFile = AssemblyConfigurationManager.OpenAssemblyConfiguration(typeof(DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType).Assembly);
            // new Uri throws on a null or malformed address, and the caller owns the returned
            // channel and must dispose it.
            ClientChannel<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType> proxy = new ClientChannel<RalrenexWebService.DocumentServicesPortType>(configurationFile, new Uri( address ));
            return proxy;
        }
    }
}
