using System;
using System.Net;
using DraneTia.Infoline.RedirectorClient;
using DraneTia.Infoline.RedirectorClient.CytaDor;
using Stubs.HttpStandIn;
using Stubs.InfolineRedirector;
using Xunit;

namespace RestClients.Tests
{
    public sealed class InfolineTests : IDisposable
    {
        private readonly InfolineRedirectorServer _server;
        private readonly InfolineServiceClient _host = new InfolineServiceClient();
        private readonly InfolineClient _client;

        public InfolineTests()
        {
            _server = new InfolineRedirectorServer(HttpStandInServer.FreePort(), StandIns.Certificate);
            _server.Load(StandIns.Data("Infoline.json"));
            _server.Start();
            // As the host does: default settings from the builder, pointed at the stand-in.
            var setting = (InfolineSetting)new InfolineSettingsBuilder().GetDefaultSettings();
            setting.BaseAddress = _server.Url;
            _client = (InfolineClient)_host.CreateService(_host.CreateServiceFactory(setting));
        }

        public void Dispose() => _server.Dispose();

        /// <summary>
        /// Rows = 2 against three logged rows gives two pages: two rows, then one.
        /// </summary>
        private static LicenseRequest Request(string secret, int page) =>
            new LicenseRequest { Username = "sample-user", Secret = secret, SerialNumber = "S-1001", Page = page, Rows = 2 };

        [Fact]
        public void GetUrl_PutsTheUsageFiguresBase64EncodedIntoTheRedirectorLink()
        {
            // The & in User must be URL-encoded inside the query, as anna%26co, or it would split
            // the parameter.
            var args = new InfolineGetUrlArgs
            {
                Serial = "S-1001", Product = "AV", Version = "2026.1", Language = "nl", User = "anna&co", LicenseName = "Kantoor",
                Vendors = "", OfficeVersion = "16.0", NumberOfAdministrations = 5, LastUseAdvisor = new DateTime(2026, 12, 1),
            };

            var url = _client.GetUrl(args);

            Assert.StartsWith("https://redirector.example/InfolineRedirector.ashx?id=", url);
            // Decoding reverses the building steps: URL-decode the id first, then decode the
            // base64.
            var query = StringUtility.FromBase64(WebUtility.UrlDecode(url.Substring(url.IndexOf("?id=", StringComparison.Ordinal) + 4)));
            // The prefix check relies on the fixed order of the parameters.
            Assert.StartsWith("serial=S-1001&product=AV&version=2026.1&language=nl&user=anna%26co&licensename=Kantoor&numberofadministrations=5&", query);
            // The date is written as month/day/year and URL-encoded. For example, 1 December 2026
            // becomes 12%2F01%2F2026.
            Assert.Contains("&lastuseadvisor=12%2F01%2F2026&", query);
            // Args with only Serial set throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => _client.GetUrl(new InfolineGetUrlArgs { Serial = "S-1001" }));
        }

        [Fact]
        public void GetLicense_ReadsTheUsageLogsPageByPage()
        {
            var first = _client.GetLicense(Request("sample-secret", 1)).Result;
            var second = _client.GetLicense(Request("sample-secret", 2)).Result;

            Assert.Equal(3, first.TotalRowCount);
            Assert.Equal(2, first.PageCount);
            Assert.Equal(2, first.Rows.Count);
            Assert.Equal(140, Assert.Single(second.Rows).NumberOfProcessedInvoices);
        }

        [Fact]
        public void GetLicense_Refusals_BecomeInfolineExceptions_WhichTheHostAdapterNumbers()
        {
            var unauthorized = Assert.Throws<AggregateException>(() => _client.GetLicense(Request("wrong", 1)).Result).InnerException;
            Assert.IsType<InfolineException>(unauthorized);
            Assert.Equal("No access", unauthorized.Message);
            // Page 0 is refused with the server's message. Both refusals surface as
            // InfolineException inside the AggregateException.
            var badRequest = Assert.Throws<AggregateException>(() => _client.GetLicense(Request("sample-secret", 0)).Result).InnerException;
            Assert.Equal("Page and Rows must be at least 1", badRequest.Message);

            var errorData = new DraneTia.CytaDor.Shared.ComInterop.ErrorData();
            _host.HandleError(errorData, unauthorized);
            // The adapter numbers an InfolineException as 3 and copies its message.
            Assert.Equal(3, errorData.ErrorNumber);
            Assert.Equal("No access", errorData.Message);
        }

        [Fact]
        public void APlainHttpBaseAddress_IsRefusedWithTheClientsMessage()
        {
            // The factory accepts a plain http address; the refusal comes only from CreateService.
            var factory = _host.CreateServiceFactory(new InfolineSetting { BaseAddress = "http://127.0.0.1/" });
            Assert.StartsWith("A valid base address is required", Assert.Throws<ArgumentException>(() => _host.CreateService(factory)).Message);
        }
    }
}
