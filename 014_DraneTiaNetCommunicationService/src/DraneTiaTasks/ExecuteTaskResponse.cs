using System.Xml;
using DraneTia.Communicator.Requests;

namespace DraneTia.Net.CommunicationService.DraneTiaTasks
{
    /// <summary>
    /// Response from the ExecuteTaskResponse.
    /// </summary>
    public sealed class ExecuteTaskResponse : ResponseBase
    {
        /// <summary>
        /// Private like the request, so the factory creates it when it pairs the two.
        /// </summary>
        private ExecuteTaskResponse()
        {
        }

        /// <summary>
        /// LoadBody
        /// </summary>
        /// <param name="response">XmlNode containing the XML in the response.</param>
        protected override void LoadBody(XmlNode response)
        {
            // No actual body for this response.
        }
    }
}
