/*
 * Sends a Message as e-mail in one of two ways. Send uses System.Net.Mail's SmtpClient with the
 * configured port, the SSL flag, and either default or explicit credentials. SendOAuth2 uses
 * MailKit, connects with STARTTLS and authenticates with an OAuth2 access token. Both build a
 * MailMessage through CreateMailMessage and return a SendMailResponse typed as object. On success
 * it holds status Ok and an empty message, and otherwise the status and text come from a caught
 * exception. Domain, UserName and Password all read and write one NetworkCredential.
 */
using System;
using System.Net;
using System.Net.Mail;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace DraneTia.CytaDor.Controls.Mail
{
    public sealed class SmtpSender
    {
        public SmtpSender()
        {
            Port = 25;
            // The properties Domain, UserName and Password write into this credential, so it is
            // never null.
            Credentials = new NetworkCredential();
        }

        #region public properties

        public int Port { get; set; }

        public string HostName { get; set; }

        public bool EnableSsl { get; set; }

        public string Domain
        {
            get
            {
                return Credentials.Domain;
            }
            set
            {
                Credentials.Domain = value;
            }
        }

        public string UserName
        {
            get
            {
                return Credentials.UserName;
            }
            set
            {
                Credentials.UserName = value;
            }
        }

        public string Password
        {
            get
            {
                return Credentials.Password;
            }
            set
            {
                Credentials.Password = value;
            }
        }

        public string AccessToken { get; set; }
        public bool UseDefaultCredentials { get; set; }
        #endregion

        #region private properties

        private NetworkCredential Credentials { get; set; }
        #endregion

        #region public methods

        public object Send(Message message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            // The response starts out as a success, and only a catch block below changes it.
            SendMailResponse result = new SendMailResponse();
            result.Message = "";
            result.StatusCode = SmtpStatusCode.Ok;
            try
            {
                // A new client is created and disposed on each call. Any exception other than the
                // three types caught below propagates to the caller.
                using (SmtpClient smtpClient = new SmtpClient(HostName))
                {
                    ConfigureSender(smtpClient);
                    using (MailMessage mailMessage = CreateMailMessage(message))
                    {
                        smtpClient.Send(mailMessage);
                    }
                }
            }
            catch (FormatException ex1)
            {
                // A FormatException, as thrown for a malformed address, is reported as a local
                // processing error.
                result.StatusCode = SmtpStatusCode.LocalErrorInProcessing;
                result.Message = ex1.Message;
            }
            catch (SmtpException ex2)
            {
                result.StatusCode = ex2.StatusCode;
                if (ex2.InnerException != null)
                {
                    result.Message = ex2.InnerException.Message;
                }
                else
                {
                    result.Message = ex2.Message;
                }
            }
            catch (System.Security.Authentication.AuthenticationException ex3)
            {
                // A failed TLS authentication is reported as ClientNotPermitted.
                result.StatusCode = SmtpStatusCode.ClientNotPermitted;
                result.Message = ex3.Message;
            }
            return result;
        }

        public object SendOAuth2(Message message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            SendMailResponse result = new SendMailResponse();
            result.Message = "";
            result.StatusCode = SmtpStatusCode.Ok;
            try
            {
                using (MailMessage mailMessage = CreateMailMessage(message))
                {
                    // MimeKit's explicit conversion turns the System.Net.Mail message into the
                    // MimeMessage that MailKit sends.
                    MimeMessage mimeMessage = (MimeMessage)mailMessage;
                    using (MailKit.Net.Smtp.SmtpClient client = new MailKit.Net.Smtp.SmtpClient())
                    {
                        // STARTTLS is used here whatever EnableSsl holds, and
                        // UseDefaultCredentials is ignored on this path.
                        client.Connect(HostName, Port, SecureSocketOptions.StartTls);
                        // The OAuth2 SASL mechanism pairs UserName with AccessToken, and the
                        // password isn't used.
                        var oauth2 = new SaslMechanismOAuth2(Credentials.UserName, AccessToken);
                        client.Authenticate(oauth2);
                        client.Send(mimeMessage);
                        // Disconnect(true) sends QUIT before closing the connection.
                        client.Disconnect(true);
                    }
                }
            }
            catch (FormatException ex1)
            {
                result.StatusCode = SmtpStatusCode.LocalErrorInProcessing;
                result.Message = ex1.Message;
            }
            catch (SmtpException ex2)
            {
                result.StatusCode = ex2.StatusCode;
                if (ex2.InnerException != null)
                {
                    result.Message = ex2.InnerException.Message;
                }
                else
                {
                    result.Message = ex2.Message;
                }
            }
            catch (MailKit.Security.AuthenticationException ex3)
            {
                result.StatusCode = SmtpStatusCode.ClientNotPermitted;
                result.Message = ex3.Message;
            }
            catch (Exception ex)
            {
                // Everything not matched above, including MailKit connection or protocol errors,
                // ends up here. So apart from a null message, this method reports failures in its
                // response and never throws.
                result.StatusCode = SmtpStatusCode.LocalErrorInProcessing;
                result.Message = ex.Message;
            }
            return result;
        }

        #endregion

        #region private methods

        private static MailMessage CreateMailMessage(Message message)
        {
            // The two variables split ownership. If any step throws, mailMessage is still set and
            // the finally disposes the partly built message. On success it is set to null first,
            // so the caller receives an undisposed message and must dispose it.
            MailMessage result = null;
            MailMessage mailMessage = null;
            try
            {
                mailMessage = new MailMessage();
                mailMessage.From = new MailAddress(message.From);
                mailMessage.To.Add(message.To.Replace(';', ','));
                if (!string.IsNullOrEmpty(message.CC))
                {
                    mailMessage.CC.Add(message.CC.Replace(';', ','));
                }
                if (!string.IsNullOrEmpty(message.Bcc))
                {
                    mailMessage.Bcc.Add(message.Bcc.Replace(';', ','));
                }
                mailMessage.Subject = message.Subject;

                // With no HTML body the plain text becomes the message body. Otherwise both texts
                // go in as alternate views.
                if (string.IsNullOrEmpty(message.HtmlBody))
                {
                    mailMessage.IsBodyHtml = false;
                    mailMessage.Body = message.PlaintextBody;
                }
                else
                {
                    mailMessage.IsBodyHtml = true;

                    AlternateView plaintextAlternateView = AlternateView.CreateAlternateViewFromString(message.PlaintextBody);
                    // The plain-text view goes in before the HTML view because in
                    // multipart/alternative the last part is the preferred one. Clients that can
                    // show HTML therefore show the HTML view.
                    mailMessage.AlternateViews.Add(plaintextAlternateView);

                    AlternateView htmlAlternateView = GetHtmlAlternateView(message);
                    mailMessage.AlternateViews.Add(htmlAlternateView);
                }
                MessagePriority messagePriority = message.Priority;
                // Only Low and High are mapped across, and any other value becomes Normal.
                switch (messagePriority)
                {
                    case MessagePriority.Low:
                        mailMessage.Priority = MailPriority.Low;
                        break;
                    case MessagePriority.High:
                        mailMessage.Priority = MailPriority.High;
                        break;
                    default:
                        mailMessage.Priority = MailPriority.Normal;
                        break;
                }

                if (!string.IsNullOrEmpty(message.ReplyTo))
                {
                    mailMessage.ReplyToList.Add(new MailAddress(message.ReplyTo));
                }

                foreach (string headerName in message.Headers.Keys)
                {
                    mailMessage.Headers.Add(headerName, message.Headers[headerName]);
                }

                foreach (MessageAttachment attachment in message.Attachments)
                {
                    Attachment attachment2 = new Attachment(attachment.FileName, attachment.MediaType);
                    mailMessage.Attachments.Add(attachment2);
                }

                result = mailMessage;
                mailMessage = null;
            }
            finally
            {
                if (mailMessage != null)
                {
                    mailMessage.Dispose();
                }
            }
            return result;
        }

        private static AlternateView GetHtmlAlternateView(Message message)
        {
            AlternateView result = null;
            AlternateView alternateView = null;
            try
            {
                // The HTML is encoded as UTF-8 and labelled text/html.
                alternateView = AlternateView.CreateAlternateViewFromString(message.HtmlBody, System.Text.Encoding.UTF8, "text/html");

                foreach (string resourceName in message.Resources.Keys)
                {
                    LinkedResource linkedResource = message.Resources[resourceName];
                    // Setting ContentId to the dictionary key lets the HTML refer to the resource
                    // as cid:key. This also changes the caller's LinkedResource, and a resource
                    // with no content stream is left out of the view.
                    linkedResource.ContentId = resourceName;
                    if (linkedResource.ContentStream != null)
                    {
                        alternateView.LinkedResources.Add(linkedResource);
                    }
                }
                // This uses the same hand-off as CreateMailMessage: the finally disposes the view
                // only if a step above threw.
                result = alternateView;
                alternateView = null;
            }
            finally
            {
                if (alternateView != null)
                {
                    alternateView.Dispose();
                }
            }
            return result;
        }

        private void ConfigureSender(SmtpClient smtpClient)
        {
            // UseDefaultCredentials is assigned before Credentials because setting it on
            // SmtpClient replaces the client's credentials. Setting it later would wipe an
            // explicit credential.
            smtpClient.UseDefaultCredentials = UseDefaultCredentials;
            // Credentials are set only when a name or password is non-empty; otherwise the
            // client keeps its own default.
            if (!UseDefaultCredentials && HasCredentials)
            {
                smtpClient.Credentials = Credentials;
            }
            smtpClient.Port = Port;
            smtpClient.EnableSsl = EnableSsl;
        }
        #endregion

        private bool HasCredentials
        {
            get
            {
                // A Domain on its own doesn't count; a user name or a password must be non-empty.
                return !string.IsNullOrEmpty(Credentials.UserName) || !string.IsNullOrEmpty(Credentials.Password);
            }
        }
    }
}
