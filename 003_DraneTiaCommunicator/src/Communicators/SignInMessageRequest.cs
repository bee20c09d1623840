using System;
using System.Xml.Serialization;

namespace DraneTia.Communicator.Communicators
{
    /// <summary>
    /// Sign on message contents of a request.
    /// </summary>
    public class SignInMessageRequest
    {
        /// <summary>
        /// User name to sign in with.
        /// </summary>
        [XmlElement("USERID")]
        public string UserId { get; set; }

        /// <summary>
        /// Password of the user.
        /// </summary>
        [XmlElement("USERPASS")]
        public string UserPass { get; set; }

        /// <summary>
        /// User to impersonate.
        /// </summary>
        [XmlElement("IMPERSONATEUSER")]
        public string ImpersonateUser { get; set; }

        /// <summary>
        /// Administration code.
        /// </summary>
        [XmlElement("ADMIN")]
        public string Admin { get; set; }

        /// <summary>
        /// Company code.
        /// </summary>
        [XmlElement("COMPANY")]
        public string Company { get; set; }

        /// <summary>
        /// Date in which transactions occur.
        /// </summary>
        [XmlElement("BOOKDATE")]
        public DateTime? BookDate { get; set; }

        /// <summary>
        /// Calling application id.
        /// </summary>
        [XmlElement("APPID")]
        public string ApplicationId { get; set; }
    }
}
