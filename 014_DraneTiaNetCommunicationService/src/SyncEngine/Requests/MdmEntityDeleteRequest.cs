/*
 * Writes the delete request: an MDMDELETERQ element with the company's organisation number and
 * country code. It is followed either by one ENTITYTYPE element, when a whole type is targeted, or
 * by one ENTITYID element per listed entity.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntityDeleteRequest : RequestBase<MdmEntityDeleteResponse>
    {
        private MdmEntityDeleteRequest()
        {
        }

        public Company OdpCompany { get; set; }

        public string EntityType { get; set; }

        public IEnumerable<EntityId> EntityIds { get; set; }

        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMDELETERQ");

            writer.WriteElementString("ORGANIZATIONNUMBER", this.OdpCompany.OrganisationNumber);
            writer.WriteElementString("COUNTRYCODE", this.OdpCompany.CountryCode);
            // A non-empty EntityType wins and EntityIds is not read, so it may be null; otherwise
            // EntityIds must be set.
            if (!string.IsNullOrEmpty(this.EntityType))
            {
                writer.WriteElementString("ENTITYTYPE", this.EntityType);
            }
            else
            {
                foreach (var entityId in this.EntityIds)
                {
                    // ENTITYID elements sit directly under MDMDELETERQ with no wrapper, and their
                    // type child is named ENTITYTYPE.
                    writer.WriteStartElement("ENTITYID");
                    writer.WriteElementString("PUBLICID", entityId.PublicId);
                    writer.WriteElementString("ENTITYTYPE", entityId.Type);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }
    }
}
