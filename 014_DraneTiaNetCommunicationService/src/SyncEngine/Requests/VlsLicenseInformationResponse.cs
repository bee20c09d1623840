using System;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class VlsLicenseInformationResponse : ResponseBase, IVlsLicenseInformationResponse
    {
        private VlsLicenseInformationResponse()
        {
        }

        public string ActivationKey { get; private set; }

        public string InstanceUri { get; private set; }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null) { throw new ArgumentNullException("response"); }

            // A licence that is not activated has no key and no instance: both stay empty.
            var bodyNode = response.SelectSingleNode("/AVXML/VLSLICENSEINFORS");
            // The path is absolute, so it matches only when the document root is AVXML.
            if (bodyNode != null)
            {
                // A missing child leaves only that property null instead of throwing.
                this.ActivationKey = bodyNode.SelectSingleNode("ACTIVATIONKEY")?.InnerText;
                this.InstanceUri = bodyNode.SelectSingleNode("INSTANCEURI")?.InnerText;
            }
        }
    }
}
