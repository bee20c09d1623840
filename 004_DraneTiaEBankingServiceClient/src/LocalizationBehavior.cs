/*
 * WCF endpoint behavior that makes each outgoing client request carry a WS-I18N locale header.
 * Only the client side does any work: ApplyClientBehavior builds one header from the culture name
 * and registers a LocalizationMessageInspector with it, and that inspector attaches the header to
 * every request sent through the endpoint.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using DraneTia.EBanking.WebServices.Contracts;

namespace DraneTia.EBanking.ServiceClient
{
    internal sealed class LocalizationBehavior : IEndpointBehavior
    {
        public LocalizationBehavior(string languageCultureInfoName)
        {
            // A null name is rejected here so that the header's Locale is never null.
            if (languageCultureInfoName == null)
                throw new ArgumentNullException(nameof(languageCultureInfoName));

            _languageCultureInfoName = languageCultureInfoName;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {}

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            if (clientRuntime == null)
                throw new ArgumentNullException(nameof(clientRuntime));

            // This single header instance is shared by every request sent through this client
            // runtime.
            var localizationHeader = new Wsi18NHeader();
            localizationHeader.Locale = _languageCultureInfoName;

            clientRuntime.MessageInspectors.Add(new LocalizationMessageInspector(localizationHeader));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {}

        public void Validate(ServiceEndpoint endpoint)
        {}

        private string _languageCultureInfoName;
    }
}
