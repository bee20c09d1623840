using System.Net.Mail;

namespace DraneTia.CytaDor.Controls.Mail
{
    /// <summary>
    /// The outcome of <see cref="SmtpSender.Send"/> or <see cref="SmtpSender.SendOAuth2"/>.
    /// </summary>
    public class SendMailResponse
    {
        /// <summary>The error text; empty when the message was sent.</summary>
        public string Message { get; set; }

        /// <summary>The SMTP status; <see cref="SmtpStatusCode.Ok"/> when the message was sent.</summary>
        public SmtpStatusCode StatusCode { get; set; }
    }
}
