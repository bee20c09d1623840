using System;
using DraneTia.CytaDor.Shared.ComInterop;

namespace DraneTia.CytaDor.Shared.WebService
{
    /// <summary>
    /// Base of a web service plug-in for the CytaDor host: the host asks it for a factory from the
    /// settings, a service from the factory, lets it register the types it passes on, and hands it
    /// every failure to fill the host's error data.
    /// </summary>
    public abstract class WebServiceClientBase
    {
        public abstract object CreateServiceFactory(object settings);

        public abstract object CreateService(object factory);

        public abstract void HandleError(ErrorData errorData, Exception ex);

        public abstract void RegisterTypes(TypeFactory typeFactory);
    }
}
