/*
 * Writes the entities request. An MDMENTITIESRQ element holds the company's organisation number
 * and country code, then an ENTITYIDS element. That element's INCLUDEREFERENCES attribute carries
 * the flag, and its ENTITYID children list the public id and type of each requested entity.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntitiesRequest : RequestBase<MdmEntitiesResponse>
    {
        private MdmEntitiesRequest()
        {
            this.IncludeReferences = true; // Always include references.
        }

        public Company OdpCompany { get; set; }

        public bool IncludeReferences { get; set; }

        public IEnumerable<EntityId> EntityIds { get; set; }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMENTITIESRQ");

            writer.WriteElementString("ORGANIZATIONNUMBER", this.OdpCompany.OrganisationNumber);
            writer.WriteElementString("COUNTRYCODE", this.OdpCompany.CountryCode);
            writer.WriteStartElement("ENTITYIDS");
            // XmlConvert.ToString writes the flag as true or false. The attribute must be written
            // before the first child element, or XmlWriter throws InvalidOperationException.
            writer.WriteAttributeString("INCLUDEREFERENCES", XmlConvert.ToString(this.IncludeReferences));
            
            // EntityIds must be set; an empty sequence yields an empty ENTITYIDS element.
            foreach (var entityId in this.EntityIds)
            {
                writer.WriteStartElement("ENTITYID");
                writer.WriteElementString("PUBLICID", entityId.PublicId);
                writer.WriteElementString("TYPE", entityId.Type);
                writer.WriteEndElement();
            }

            // The first call closes ENTITYIDS and the second closes MDMENTITIESRQ.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
