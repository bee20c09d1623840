// Stand-in for the maker's on-premises gateway library (Galbemex.Services.OPGateway.Shared), not
// served: the integration message and its context as the communication service (014) uses them.
using System.Collections.Generic;

namespace Galbemex.Services.OPGateway.Shared
{
    public class IntegrationMessage
    {
        public IntegrationMessage(MessageContext msgContext, string messageBody, byte[] binaryMessageBody)
        {
            MsgContext = msgContext;
            MessageBody = messageBody;
            BinaryMessageBody = binaryMessageBody;
        }

        public MessageContext MsgContext { get; }

        public string MessageBody { get; }

        public byte[] BinaryMessageBody { get; }
    }

    public class MessageContext
    {
        public string CountryCode { get; set; }
        public string OrganizationNumber { get; set; }
        public string ProtocolMessageType { get; set; }
        public string PayloadMessageType { get; set; }
        public string MessageID { get; set; }
        public string ReplyQueueName { get; set; }
        public ApplicationCustomProperties ApplicationDefinedProperties { get; set; }
        public long CompanyID { get; set; }
        public string MessageCategory { get; set; }
        public string SnapshotID { get; set; }
    }

    public class ApplicationCustomProperties : List<CustomProperty>
    {
    }

    public class CustomProperty
    {
        public CustomProperty(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
