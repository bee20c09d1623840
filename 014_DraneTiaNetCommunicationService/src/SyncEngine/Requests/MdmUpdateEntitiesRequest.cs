using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmUpdateEntitiesRequest : RequestBase<MdmUpdateEntitiesResponse>
    {
        private MdmUpdateEntitiesRequest()
        {
        }

        public Company OdpCompany { get; set; }

        public IEnumerable<Tuple<EntityId, IEntity>> Entities { get; set; }

        /// <summary>
        /// Hands entities to DraneTia to store, in the form MdmEntitiesResponse reads them.
        /// </summary>
        protected override void GetRequestBody(XmlWriter writer)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }

            writer.WriteStartElement("MDMUPDATEENTITIESRQ");
            // OdpCompany and Entities must be set before the body is written, or it throws.
            writer.WriteElementString("ORGANIZATIONNUMBER", this.OdpCompany.OrganisationNumber);
            writer.WriteElementString("COUNTRYCODE", this.OdpCompany.CountryCode);
            // One ENTITY element is written per tuple. An empty Entities gives a request with only
            // the organisation number and country code.
            foreach (var entity in this.Entities)
            {
                writer.WriteStartElement("ENTITY");
                writer.WriteElementString("PUBLICID", entity.Item1.PublicId);
                writer.WriteElementString("ENTITYTYPE", entity.Item1.Type);
                // The serializer is looked up by entity type, so Item1.Type must be a known master
                // data type.
                writer.WriteElementString("SERIALIZEDDATA", MasterDataTypes.GetData(entity.Item1.Type).Parser.Serialize(entity.Item2));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
