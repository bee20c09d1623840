/*
 * Writes the changed-data request for one company: an MDMCHNGDDATARQ element holding the
 * organisation number and country code of OdpCompany.
 */
using System;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmChangedDataRequest : RequestBase<MdmChangedDataResponse>
    {
        private MdmChangedDataRequest()
        {
        }

        public Company OdpCompany { get; set; }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMCHNGDDATARQ");
            // OdpCompany must be set before the body is written; if it is null, this line throws
            // NullReferenceException.
            writer.WriteElementString("ORGANIZATIONNUMBER", this.OdpCompany.OrganisationNumber);
            writer.WriteElementString("COUNTRYCODE", this.OdpCompany.CountryCode);
            writer.WriteEndElement();
        }
    }
}
