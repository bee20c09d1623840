using System;
using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// A response from the VVM API call
    /// </summary>
    public sealed class GalbemexNetMessageReceivedResponse : ResponseBase
    {
        /// <summary>
        /// Instance creator not to be used
        /// </summary>
        private GalbemexNetMessageReceivedResponse()
        {
        }

        /// <summary>
        /// Load the body of a response
        /// </summary>
        /// <param name="response">XML to load response from</param>
        protected override void LoadBody(XmlNode response)
        {
            // The response carries no data; only a null node is rejected.
            if(response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }
        }
    }
}
