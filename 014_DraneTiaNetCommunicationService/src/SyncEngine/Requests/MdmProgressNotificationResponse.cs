/*
 * Response to the progress notification request; LoadBody ignores the body, so this type exposes
 * no result data.
 */
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmProgressNotificationResponse : ResponseBase
    {
        private MdmProgressNotificationResponse() 
        {
        }

        protected override void LoadBody(XmlNode response)
        {
            // Nothing to do here.
        }
    }
}
