using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public sealed class MdmUpdateEntitiesResponse : ResponseBase
    {
        private MdmUpdateEntitiesResponse()
        {
        }

        /// <summary>
        /// The body is not read, so the caller learns only that the update was answered.
        /// </summary>
        protected override void LoadBody(XmlNode response)
        {
        }
    }
}
