using System;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class VlsLicenseInformationRequest : RequestBase<VlsLicenseInformationResponse>
    {
        private VlsLicenseInformationRequest()
        {
        }

        /// <summary>
        /// Asks DraneTia for the activation of its VLS licence.
        /// </summary>
        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            // The request takes no parameters: an empty VLSLICENSEINFORQ element is the whole
            // body.
            writer.WriteStartElement("VLSLICENSEINFORQ");
            writer.WriteEndElement();
        }
    }
}
