using System;
using System.Net;
using System.Text.Json;
using DraneTia.CustomerPortal.CytaDor;
using DraneTia.CustomerPortal.CytaDor.Authentication;
using DraneTia.CustomerPortal.CytaDor.PrimaryContact;
using Galbemex.CustomerPortal.Core;
using Stubs.CustomerPortalApi;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Each test starts its own portal server on a free port, so a stored contact or a created
    /// environment never leaks into another test. Dispose stops the server.
    /// </summary>
    public sealed class CustomerPortalTests : IDisposable
    {
        private const string Token = "token-123";
        private readonly PortalServer _portal;
        private readonly RequestSettings _settings;
        private readonly CustomerPortalClient _client = new CustomerPortalClient();

        public CustomerPortalTests()
        {
            int port = TestPorts.FreePort();
            // The server accepts only this token and reports this serial. Any other token, as in
            // the "stolen" case, gets "No access".
            _portal = new PortalServer(port, Token, "1234-5678");
            _portal.Start();
            // RequestTimeout is given as a TimeSpan string, here 20 seconds.
            _settings = new RequestSettings { RestBaseAddress = _portal.Url.TrimEnd('/'), RequestTimeout = "00:00:20" };
        }

        public void Dispose() => _portal.Dispose();

        private static T Model<T>(string field, string value) where T : PortalModel, new()
        {
            var model = new T();
            // The value is serialized before it is parsed so that it becomes a JSON string
            // element. For example, Acme becomes the JSON text "Acme" in quotes, which GetString
            // reads back; parsing the bare text would fail.
            model.Fields[field] = JsonDocument.Parse(JsonSerializer.Serialize(value)).RootElement;
            return model;
        }

        [Fact]
        public void SignInIsRefusedWithNoAccess()
        {
            var error = Assert.Throws<CustomerPortalException>(() =>
                _client.GetAuthenticationToken(_settings, new LicenseModel { SerialNumber = "1234-5678", Checksum = "abc" }));
            Assert.Equal("No access", error.Message);
            Assert.Equal(HttpStatusCode.Unauthorized, error.RestErrorData.StatusCode);
        }

        [Fact]
        public void PrimaryContactIsStoredAndReadBack()
        {
            // No contact is stored at the start. After a set, ConfirmEmailAddress is read back
            // equal to the address even though only EmailAddress was sent.
            Assert.Null(_client.GetPrimaryContact(_settings, Token).EmailAddress);
            Assert.True(_client.SetPrimaryContact(_settings, Token, new PrimaryContactModel { EmailAddress = "anna@example.org" }));
            var contact = _client.GetPrimaryContact(_settings, Token);
            Assert.Equal("anna@example.org", contact.EmailAddress);
            Assert.Equal("anna@example.org", contact.ConfirmEmailAddress);
        }

        [Fact]
        public void PortalErrorsCarryTheirDetailAndResponse()
        {
            var invalid = Assert.Throws<CustomerPortalException>(() =>
                _client.SetPrimaryContact(_settings, Token, new PrimaryContactModel { EmailAddress = "not-an-address" }));
            Assert.Equal("BadRequest - A valid e-mail address is required.", invalid.Message);
            // ToString starts with the status line, while Message has the form "Status - detail".
            Assert.StartsWith("RestStatusCode: BadRequest", invalid.ToString());

            var wrongToken = Assert.Throws<CustomerPortalException>(() => _client.GetSerial(_settings, "stolen"));
            Assert.Equal("No access", wrongToken.Message);
            // An empty token is refused as an ArgumentException rather than as a portal error.
            Assert.Throws<ArgumentException>(() => _client.GetPrimaryContact(_settings, ""));
        }

        [Fact]
        public void SerialIsRead()
        {
            Assert.Equal("1234-5678", _client.GetSerial(_settings, Token));
        }

        [Fact]
        public void DraneTiaNetEnvironmentIsAbsentThenCreatedOnce()
        {
            Assert.Null(_client.GetDraneTiaNetEnvironment(_settings, Token));
            var created = _client.CreateDraneTiaNetEnvironment(_settings, Token, Model<CreateDraneTiaNetEnvironmentRequest>("Name", "Acme"));
            Assert.Equal("Acme", created.Fields["Name"].GetString());
            var environment = _client.GetDraneTiaNetEnvironment(_settings, Token);
            Assert.Equal(created.Fields["EnvironmentId"].GetString(), environment.Fields["EnvironmentId"].GetString());

            // A second create for the same token answers 409 Conflict instead of replacing the
            // environment.
            var again = Assert.Throws<CustomerPortalException>(() =>
                _client.CreateDraneTiaNetEnvironment(_settings, Token, Model<CreateDraneTiaNetEnvironmentRequest>("Name", "Acme")));
            Assert.Equal(HttpStatusCode.Conflict, again.RestErrorData.StatusCode);
        }

        [Fact]
        public void DraneTiaWebEnvironmentIsAbsentThenCreated()
        {
            Assert.Null(_client.GetDraneTiaWebEnvironment(_settings, Token));
            var created = _client.CreateDraneTiaWebEnvironment(_settings, Token, Model<CreateDraneTiaWebEnvironmentRequest>("Name", "Acme Web"));
            Assert.Equal("Acme Web", _client.GetDraneTiaWebEnvironment(_settings, Token).Fields["Name"].GetString());
            Assert.Equal("1234-5678", created.Fields["Serial"].GetString());
        }

        [Fact]
        public void ValidationEmailIsSent()
        {
            var result = _client.SendValidationEmail(_settings, Token, Model<EmailValidationRequest>("EmailAddress", "bo@example.org"));
            Assert.True(result.Fields["ValidationSent"].GetBoolean());
            Assert.Equal("bo@example.org", (string)_portal.ValidationEmails[0]["EmailAddress"]);
        }
    }
}
