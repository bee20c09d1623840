using System.Xml.Serialization;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Sign on message set of a request.
    /// </summary>
    public class SignInRequest
    {
        /// <summary>
        /// Sign on message.
        /// </summary>
        [XmlElement("SONRQ")]
        public SignInMessageRequest SignInMessageRequest { get; set; }
    }
}
