/*
 * Reads an MDMENTITYIDSRS response into EntityIds, building one EntityId from the PUBLICID and
 * ENTITYTYPE children of each ENTITYID element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntityIdsResponse : ResponseBase
    {
        private MdmEntityIdsResponse() 
        {
        }

        public IEnumerable<EntityId> EntityIds { get; private set; }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null) { throw new ArgumentNullException("response"); }

            var bodyNode = response.SelectSingleNode("/AVXML/MDMENTITYIDSRS");
            // Without the body element, EntityIds stays null; a body with no ENTITYID children
            // gives an empty list.
            if (bodyNode != null)
            {
                var entityIds = new List<EntityId>();
                foreach (XmlNode node in bodyNode.SelectNodes("ENTITYID"))
                {
                    // A missing PUBLICID or ENTITYTYPE child makes SelectSingleNode return null,
                    // and InnerText then throws NullReferenceException.
                    var entityId = new EntityId
                    {
                        PublicId = node.SelectSingleNode("PUBLICID").InnerText,
                        Type = node.SelectSingleNode("ENTITYTYPE").InnerText
                    };

                    entityIds.Add(entityId);
                }

                this.EntityIds = entityIds;
            }
        }
    }
}
