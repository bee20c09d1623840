using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Mail;

namespace DraneTia.CytaDor.Controls.Mail
{
    /// <summary>
    /// An e-mail message for <see cref="SmtpSender"/>. Address lists separate addresses by ';' or ','.
    /// </summary>
    public class Message
    {
        public string From { get; set; }

        public string To { get; set; }

        public string CC { get; set; }

        public string Bcc { get; set; }

        public string ReplyTo { get; set; }

        public string Subject { get; set; }

        public string PlaintextBody { get; set; }

        /// <summary>When set, the message carries an HTML view besides the plain text.</summary>
        public string HtmlBody { get; set; }

        public MessagePriority Priority { get; set; }

        /// <summary>Extra header lines, by header name.</summary>
        public NameValueCollection Headers { get; } = new NameValueCollection();

        /// <summary>Files attached to the message.</summary>
        public List<MessageAttachment> Attachments { get; } = new List<MessageAttachment>();

        /// <summary>Resources embedded in the HTML view, by the Content-ID that the HTML refers to with "cid:".</summary>
        public Dictionary<string, LinkedResource> Resources { get; } = new Dictionary<string, LinkedResource>();
    }
}
