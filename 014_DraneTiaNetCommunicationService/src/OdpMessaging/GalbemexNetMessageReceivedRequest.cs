using System;
using System.Collections.Generic;
using System.Xml;
using DraneTia.Communicator.Requests;
using Galbemex.Services.OPGateway.Shared;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// A request used to send a message received from Vismanet to the local nexus service
    /// </summary>
    public sealed class GalbemexNetMessageReceivedRequest : RequestBase<GalbemexNetMessageReceivedResponse>
    {
        /// <summary>
        /// Instance creator not to be used
        /// </summary>
        private GalbemexNetMessageReceivedRequest()
        {
        }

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
        /// The message category of the message.
        /// </summary>
        public string MessageCategory { get; set; }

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

        /// <summary>
        /// Get a written string of the request body.
        /// </summary>
        /// <param name="writer">writer to write the request body xml to.</param>
        protected override void GetRequestBody(XmlWriter writer)
        {
            // The element order below gives the XML layout the receiving service reads; a missing
            // optional part leaves its element out.
            if(writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            writer.WriteStartElement("VISMAMSGRCVDRQ");
            writer.WriteElementString("MESSAGEID", MessageId);
            writer.WriteElementString("COUNTRYCODE", CountryCode);
            writer.WriteElementString("ORGANIZATION", OrganizationNumber);
            writer.WriteElementString("PROTOCOLMESSAGETYPE", ProtocolMessageType);
            writer.WriteElementString("PAYLOADMESSAGETYPE", PayloadMessageType);
            writer.WriteElementString("MESSAGECATEGORY", MessageCategory);
            writer.WriteElementString("SNAPSHOTID", SnapshotId);
            // XmlConvert writes the number without culture-dependent formatting.
            writer.WriteElementString("COMPANYID", XmlConvert.ToString(CompanyId));
            // A null list leaves the properties element out, while an empty list writes an empty
            // element.
            if(ApplicationDefinedProperties != null)
            {
                writer.WriteStartElement("APPLICATIONDEFINEDPROPERTIES");
                foreach(var customProperty in ApplicationDefinedProperties)
                {
                    writer.WriteStartElement("CUSTOMPROPERTY");
                    writer.WriteElementString("KEY", customProperty.Key);
                    writer.WriteElementString("VALUE", customProperty.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // BODY is always written, even when the text is null. BINARYBODY is written as base64
            // and only when binary content exists.
            writer.WriteElementString("BODY", Body);
            if(BinaryBody != null)
            {
                writer.WriteStartElement("BINARYBODY");
                writer.WriteBase64(BinaryBody, 0, BinaryBody.Length);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
