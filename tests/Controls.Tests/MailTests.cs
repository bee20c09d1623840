using System.IO;
using System.Net;
using System.Net.Mail;
using DraneTia.CytaDor.Controls.Mail;
using Stubs.SmtpServer;
using Xunit;

namespace Controls.Tests
{
    public class MailTests
    {

        [Fact]
        public void SendDeliversTheMessageItBuilds()
        {
            string attachment = Path.GetTempFileName();
            File.WriteAllText(attachment, "invoice 2024-17");
            using (var server = new SmtpServer(TestPorts.FreePort()))
            {
                server.Start();
                var message = new Message
                {
                    From = "office@example.test",
                    To = "anna@example.test;bert@example.test",
                    CC = "carl@example.test",
                    Bcc = "audit@example.test",
                    ReplyTo = "replies@example.test",
                    Subject = "Invoice 17",
                    PlaintextBody = "See the attachment.",
                    HtmlBody = "<p>See the <b>attachment</b>.</p>",
                    Priority = MessagePriority.High,
                };
                message.Headers["X-Document"] = "INV-17";
                message.Attachments.Add(new MessageAttachment(attachment, "text/plain"));

                var response = (SendMailResponse)new SmtpSender { HostName = "127.0.0.1", Port = server.Port }.Send(message);

                Assert.Equal(SmtpStatusCode.Ok, response.StatusCode);
                // A successful send reports an empty message.
                Assert.Equal("", response.Message);
                ReceivedMail mail = Assert.Single(server.Messages);
                Assert.Equal("office@example.test", mail.From);
                // The envelope lists To, CC and Bcc in that order, while the Bcc address never
                // appears in the sent data.
                Assert.Equal(new[] { "anna@example.test", "bert@example.test", "carl@example.test", "audit@example.test" }, mail.Recipients);
                Assert.DoesNotContain("audit@", mail.Data);
                foreach (string expected in new[] { "Subject: Invoice 17", "X-Document: INV-17", "Reply-To: replies@example.test", "multipart/mixed", "text/html", "text/plain", Path.GetFileName(attachment) })
                    Assert.Contains(expected, mail.Data);
                // Any one of three priority headers is accepted, matched case-insensitively at a
                // line start.
                Assert.Matches("(?im)^(X-Priority: 1|Priority: urgent|Importance: high)", mail.Data);
            }
            File.Delete(attachment);
        }

        [Fact]
        public void SendAndSendOAuth2ReportFailuresInsteadOfThrowing()
        {
            var message = new Message { From = "office@example.test", To = "anna@example.test", Subject = "s", PlaintextBody = "b" };

            // Nothing listens on this free port. The failure comes back as a non-OK status with
            // text instead of an exception.
            var refused = (SendMailResponse)new SmtpSender { HostName = "127.0.0.1", Port = TestPorts.FreePort() }.Send(message);
            Assert.NotEqual(SmtpStatusCode.Ok, refused.StatusCode);
            Assert.NotEqual("", refused.Message);

            using (var server = new SmtpServer(TestPorts.FreePort()))
            {
                server.Start();
                // The stand-in offers no STARTTLS, which SendOAuth2 requires.
                var response = (SendMailResponse)new SmtpSender { HostName = "127.0.0.1", Port = server.Port, UserName = "office", AccessToken = "token" }.SendOAuth2(message);
                // Without STARTTLS, SendOAuth2 stops with LocalErrorInProcessing and nothing is
                // delivered.
                Assert.Equal(SmtpStatusCode.LocalErrorInProcessing, response.StatusCode);
                Assert.Empty(server.Messages);
            }

            // An unparsable From is reported as LocalErrorInProcessing; no server is started for
            // this case.
            var badAddress = new Message { From = "not an address", To = "anna@example.test" };
            Assert.Equal(SmtpStatusCode.LocalErrorInProcessing, ((SendMailResponse)new SmtpSender { HostName = "127.0.0.1" }.Send(badAddress)).StatusCode);
        }
    }
}
