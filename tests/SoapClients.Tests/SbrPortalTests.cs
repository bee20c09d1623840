using System;
using System.IO;
using System.Text;
using DraneTia.SbrPortal;
using DraneTia.Shared.Service;
using SbrRalrenexServices;
using Xunit;

namespace SoapClients.Tests
{
    public sealed class SbrGatewayFixture : IDisposable
    {
        public SbrGatewayFixture()
        {
            Gateway = new SbrGatewayServer(TestPorts.FreePort());
            StandIns.Trust(Gateway.CertificateFile);
        }

        public SbrGatewayServer Gateway { get; }

        public void Dispose() => Gateway.Dispose();
    }

    public class SbrPortalTests : IClassFixture<SbrGatewayFixture>
    {
        private readonly SbrPortalClient _client;
        private readonly string _avXbrl = File.ReadAllText("annual-accounts.avxbrl.xml");

        public SbrPortalTests(SbrGatewayFixture fixture)
        {
            // The fixed gateway host is reached through its setting.
            var settings = SbrPortalSettingsProvider.GetDefaultConnectionSettings();
            settings.BaseAddress = "https://127.0.0.1:" + fixture.Gateway.Port;
            settings.UseDefaultWebProxy = false;
            _client = new SbrPortalClient(settings);
        }

        [Fact]
        public void AnUploadGetsAReferenceTagAndItsStatusTellsTheLatestAnnouncement()
        {
            var upload = _client.UploadDocument("api-key", "12345678", new DateTime(2024, 6, 30), _avXbrl, "Annual accounts 2023");

            Assert.False(upload.HasFault, upload.FaultMessage);
            // The reference tag starts with the company number, and the unique number is 10
            // characters long.
            Assert.StartsWith("12345678", upload.SbrReferenceTag);
            Assert.Equal(10, _client.UniqueSbrReferenceNumber.Length);
            Assert.Equal(DateTime.UtcNow.Date, upload.DocumentReceivedAt.Value.Date);
            Assert.NotNull(_client.DocumentUploadConfirmedAt);

            var status = _client.GetDocumentStatus("api-key", upload.SbrReferenceTag);

            Assert.False(status.HasFault, status.FaultMessage);
            Assert.Equal("MSGSUC", status.PortalState);
            Assert.Equal("Delivered: Annual accounts 2023", _client.PortalStateDescription);
            Assert.True(_client.HasMessages);
            Assert.Equal("Jaarrekening", _client.MessageType);
            Assert.Equal(upload.SbrReferenceTag, _client.SbrReferenceTag);
            Assert.Equal(upload.UniqueSbrReferenceNumber, status.UniqueSbrReferenceNumber);
            // The client keeps only the last response. The status call clears the upload's unique
            // number on the client, while the returned status still carries it.
            Assert.Null(_client.UniqueSbrReferenceNumber);
        }

        [Fact]
        public void ARefusedUploadOrAnUnknownDocumentGivesTheFault()
        {
            // An emptied companyNumber element passes the request builder, which refuses only a
            // missing element. The gateway then refuses the upload with a Client fault.
            var upload = _client.UploadDocument("api-key", "12345678", DateTime.Today, _avXbrl.Replace("<companyNumber>12345678</companyNumber>", "<companyNumber></companyNumber>"), "Annual accounts");

            Assert.True(_client.HasFault);
            Assert.Contains("companyNumber is required", upload.FaultMessage);
            Assert.Equal("Client", upload.FaultCode);
            Assert.Null(upload.SbrReferenceTag);

            // An unknown tag gives a fault and leaves PortalState null.
            var status = _client.GetDocumentStatus("api-key", "12345678UNKNOWN000");
            Assert.True(status.HasFault);
            Assert.Contains("unknown referenceTag", status.FaultMessage);
            Assert.Null(status.PortalState);
        }

        [Fact]
        public void TheUploadRequestIsBuiltFromTheAvXbrl()
        {
            var request = new RequestBuilder().CreateUploadDocumentRequest("api-key", new DateTime(2024, 6, 30, 0, 0, 0, DateTimeKind.Utc), "", _avXbrl, "Annual accounts");
            var details = request.documentDetails;

            Assert.Equal("12345678", details.companyNumber);
            Assert.Equal("Jaarrekening", details.messageType);
            Assert.StartsWith("<xbrli:xbrl", Encoding.UTF8.GetString(Convert.FromBase64String(details.xbrlContent)).Trim());
            // Dates are written in UTC with milliseconds. The period start is taken from the
            // AV-XBRL.
            Assert.Equal("2024-06-30T00:00:00.000Z", details.expiryDate);
            Assert.Equal("2023-01-01T00:00:00.000Z", details.periodStartDate);
            Assert.True(details.periodEndDateSpecified);
        }

        [Theory]
        [InlineData("not xml", "The AV-XBRL document is not valid XML.")]
        [InlineData("<other/>", "The AV-XBRL document has no element 'avXbrl/companyNumber'.")]
        public void AnUploadRequestNeedsAvXbrl(string content, string message)
        {
            // Both inputs are refused while the request is built, before anything is sent.
            var exception = Assert.Throws<SbrPortalException>(() => new RequestBuilder().CreateUploadDocumentRequest("api-key", DateTime.Today, "", content, "Annual accounts"));

            Assert.Equal(message, exception.Message);
        }

        [Fact]
        public void TheDefaultSettingsPointAtTheGateway()
        {
            var settings = (ConnectionSettings)new ConnectionSettingsBuilder().GetDefaultSettings();

            Assert.Equal("https://yob.sbrgateway.nl", settings.BaseAddress);
            Assert.Equal(TimeSpan.FromMinutes(1), settings.SendTimeout);
            // 64 × 1024 × 1024 = 67,108,864 bytes.
            Assert.Equal(64 * 1024 * 1024, settings.MaxReceivedMessageSize);
        }
    }
}
