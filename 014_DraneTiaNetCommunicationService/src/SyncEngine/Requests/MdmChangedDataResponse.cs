/*
 * Reads an MDMCHNGDDATARS response into two lists. Changes holds one SyncChange per SYNCCHANGE
 * child, with its public id, entity type and deletion flag. Restores holds one RestoreChange per
 * RESTORECHANGE child, carrying only the entity type. LoadBody runs both loaders in turn on the
 * same body node.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.SyncEngine.Changesets;
using Galbemex.SyncEngine.Host.Data;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmChangedDataResponse : ResponseBase, IMdmChangedDataResponse
    {
        private MdmChangedDataResponse()
        {
        }

        public IEnumerable<SyncChange> Changes { get; private set; }
        public IEnumerable<RestoreChange> Restores { get; private set; }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null) { throw new ArgumentNullException("response"); }

            var bodyNode = response.SelectSingleNode("/AVXML/MDMCHNGDDATARS");
            // If the body element is absent, both Changes and Restores stay null instead of empty.
            if (bodyNode != null)
            {
                this.LoadSyncChanges(bodyNode);
                this.LoadRestores(bodyNode);
            }
        }

        private void LoadSyncChanges(XmlNode bodyNode)
        {
            var syncChanges = new List<SyncChange>();
            foreach (XmlNode changeNode in bodyNode.SelectNodes("SYNCCHANGE"))
            {
                // ISDELETED is parsed with XmlConvert.ToBoolean, which accepts only true, false, 1
                // or 0 and throws FormatException otherwise; a missing PUBLICID, ENTITYTYPE or
                // ISDELETED child throws on InnerText.
                var syncChange = new SyncChange
                {
                    EntityId = new Galbemex.SyncEngine.Host.Data.EntityId { PublicId = changeNode.SelectSingleNode("PUBLICID").InnerText, Type = changeNode.SelectSingleNode("ENTITYTYPE").InnerText },
                    IsDeleted = XmlConvert.ToBoolean(changeNode.SelectSingleNode("ISDELETED").InnerText)
                };

                syncChanges.Add(syncChange);
            }

            this.Changes = syncChanges;
        }

        private void LoadRestores(XmlNode bodyNode)
        {
            var restores = new List<RestoreChange>();
            foreach (XmlNode restoreNode in bodyNode.SelectNodes("RESTORECHANGE"))
            {
                // Only ENTITYTYPE is read; any other content of a RESTORECHANGE element is
                // ignored.
                var restore = new RestoreChange
                {
                    Type = restoreNode.SelectSingleNode("ENTITYTYPE").InnerText
                };

                restores.Add(restore);
            }

            this.Restores = restores;
        }
    }
}
