/*
 * Client message inspector that adds the locale header it was given to each outgoing request and
 * ignores replies.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using DraneTia.EBanking.WebServices.Contracts;

namespace DraneTia.EBanking.ServiceClient
{
    internal sealed class LocalizationMessageInspector : IClientMessageInspector
    {
        public LocalizationMessageInspector(Wsi18NHeader localizationHeader)
        {
            if (localizationHeader == null)
                throw new ArgumentNullException(nameof(localizationHeader));

            _localizationHeader = localizationHeader;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {}

        /// <summary>
        /// Wraps the shared Wsi18NHeader in a new MessageHeader named "international" in the
        /// WS-I18N namespace, so every request carries the same locale.
        /// </summary>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            if (channel == null)
                throw new ArgumentNullException(nameof(channel));

            MessageHeader messageHeader = MessageHeader.CreateHeader(
                "international",
                "http://www.w3.org/2005/09/ws-i18n",
                _localizationHeader);

            request.Headers.Add(messageHeader);

            // No correlation state is needed, so AfterReceiveReply receives null and does nothing
            // with it.
            return null;
        }

        private readonly Wsi18NHeader _localizationHeader;
    }
}
