/*
 * Response to the delete request; LoadBody ignores the body, so this type exposes no result data.
 */
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmEntityDeleteResponse : ResponseBase
    {
        private MdmEntityDeleteResponse()
        {
        }

        protected override void LoadBody(XmlNode response)
        {
            // Nothing to do here.
        }
    }
}
