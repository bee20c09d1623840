using System;
using Galbemex.Services.OPGateway.Shared;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Message sender to Galbemex.net platform.
    /// Actual sender of the messages are OPG.
    /// </summary>
    public sealed class GalbemexNetPlatformMessageSender : IGalbemexNetPlatformMessageSender
    {
        /// <summary>
        /// Send message to Galbemex.net platform.
        /// </summary>
        /// <param name="message">OPG IntegrationMessage to be sent the Galbemex.net platform.</param>
        /// <returns>The IDs of the sent messages.</returns>
        public string[] SendMessage(IntegrationMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // A new gateway utility is built for each send, so a changed OpgInstanceName setting
            // applies to the next message.
            IPPSendToMRUtility ippSendToMR = new IPPSendToMRUtility
            {
                InstanceName = Properties.Settings.Default.OpgInstanceName,
            };

            // Format queue name.
            ippSendToMR.FormatQueueNameByOS(Environment.MachineName);

            // The message is sent inside a one-element transacted batch, and the returned ids are
            // what the controller treats as success or failure.
            return ippSendToMR.SendTransactedMessages(new IntegrationMessage[] { message });
        }
    }
}
