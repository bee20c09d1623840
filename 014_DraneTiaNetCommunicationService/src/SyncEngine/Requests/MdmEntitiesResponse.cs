/*
 * Reads an MDMENTITIESRS response into pairs of EntityId and parsed entity, one pair per ENTITY
 * child. GetEntity uses the ENTITYTYPE text as the key for MasterDataTypes.GetData and hands the
 * SERIALIZEDDATA text to that type's parser. The entity's concrete type therefore follows from the
 * type string in the response.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntitiesResponse : ResponseBase
    {
        private MdmEntitiesResponse()
        {
        }

        public IEnumerable<Tuple<EntityId, IEntity>> Entities { get; private set; }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null) { throw new ArgumentNullException("response"); }
            
            var bodyNode = response.SelectSingleNode("/AVXML/MDMENTITIESRS");
            // Without the body element, Entities stays null rather than empty.
            if (bodyNode != null)
            {
                var entities = new List<Tuple<EntityId, IEntity>>();
                foreach (XmlNode node in bodyNode.SelectNodes("ENTITY"))
                {
                    var entityId = new EntityId
                    {
                        PublicId = node.SelectSingleNode("PUBLICID").InnerText,
                        Type = node.SelectSingleNode("ENTITYTYPE").InnerText
                    };

                    // The EntityId built just above supplies the type string used to pick the
                    // parser.
                    var entity = GetEntity(node, entityId);
                    entities.Add(new Tuple<EntityId, IEntity>(entityId, entity));
                }

                this.Entities = entities;
            }
        }

        private static IEntity GetEntity(XmlNode entityNode, EntityId entityId)
        {
            // Each ENTITY element needs a SERIALIZEDDATA child, or InnerText throws on the null
            // node.
            var serializedData = entityNode.SelectSingleNode("SERIALIZEDDATA").InnerText;
            var entity = MasterDataTypes.GetData(entityId.Type).Parser.Parse(serializedData);
            return entity;
        }
    }
}
