using System.Collections.Generic;
using Galbemex.Services.OPGateway.Shared;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// A message exchanged with the integration platform.
    /// </summary>
    public class GalbemexNetMessage
    {
        /// <summary>
        /// The ID of the message - an unique ID chosen by the partner.
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// Country code for payload message type.
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// The organization number for the organization the re-distributed message belongs to.
        /// </summary>
        public string OrganizationNumber { get; set; }

        /// <summary>
        /// The message type of the payload.
        /// </summary>
        public string PayloadMessageType { get; set; }

        /// <summary>
        /// The message type of the OPG protocol.
        /// </summary>
        public string ProtocolMessageType { get; set; }

        /// <summary>
        /// The application identifier of the application sending the message.
        /// </summary>
        public string ApplicationIdentifier { get; set; }

        /// <summary>
        /// The message category of the message.
        /// </summary>
        public string MessageCategory { get; set; }

        /// <summary>
        /// Flag if the sender wants delivery notifications for the message.
        /// </summary>
        public bool ReceiveNotifications { get; set; }

        /// <summary>
        /// Flag if the sender wants to receive an answer for this message.
        /// </summary>
        public bool IsRequestResponse { get; set; }

        /// <summary>
        /// The snapshot ID of the customer’s organization of the re-distributed message belongs to.
        /// </summary>
        public string SnapshotId { get; set; }

        /// <summary>
        /// The company ID of the customer’s organization of the re-distributed message belongs to.
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// Application defined properties.
        /// </summary>
        public IEnumerable<CustomProperty> ApplicationDefinedProperties { get; set; }

        /// <summary>
        /// Textual content of the message.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Binary content of the message
        /// </summary>
        public byte[] BinaryBody { get; set; }
    }
}
