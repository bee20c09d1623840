/*
 * Writes the entity count request: an MDMCOUNTRQ element with the company's organisation number
 * and country code, plus the EntityType to count.
 */
using System;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntityCountRequest : RequestBase<MdmEntityCountResponse>
    {
        private MdmEntityCountRequest() 
        {
        }

        public Company OdpCompany { get; set; }

        public string EntityType { get; set; }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMCOUNTRQ");

            writer.WriteElementString("ORGANIZATIONNUMBER", this.OdpCompany.OrganisationNumber);
            writer.WriteElementString("COUNTRYCODE", this.OdpCompany.CountryCode);
            // A null EntityType still writes an empty ENTITYTYPE element, because
            // WriteElementString leaves out only the text.
            writer.WriteElementString("ENTITYTYPE", this.EntityType);
            writer.WriteEndElement();
        }
    }
}
