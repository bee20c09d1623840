/*
 * Reads the COUNT value of an MDMCOUNTRS response into Count.
 */
using System;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntityCountResponse : ResponseBase
    {
        private MdmEntityCountResponse() 
        {
        }

        public int Count { get; private set; }

        protected override void LoadBody(XmlNode response)
        {
            if (response == null) { throw new ArgumentNullException("response"); }

            var bodyNode = response.SelectSingleNode("/AVXML/MDMCOUNTRS");
            // Without the body element, Count keeps its default of 0, the same value as an empty
            // result.
            if (bodyNode != null)
            {
                // XmlConvert.ToInt32 throws on text that is not an integer or that lies outside
                // the Int32 range.
                this.Count = XmlConvert.ToInt32(bodyNode.SelectSingleNode("COUNT").InnerText);
            }
        }
    }
}
