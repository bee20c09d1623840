using System.Xml.Serialization;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Root element of a request.
    /// </summary>
    [XmlRoot("AVXML")]
    public class DraneTiaRequest
    {
        /// <summary>
        /// Sign on part of the request.
        /// </summary>
        [XmlElement("SIGNONMSGSRQ")]
        public SignInRequest SignInRequest { get; set; }
    }
}
