using System;
using System.Linq;
using System.Text;
using DraneTia.CytaDor.Shared.ComInterop;
using Galbemex.DalsaLor;
using Galbemex.DalsaLor.CytaDor;
using Galbemex.DalsaLor.Exceptions;
using Stubs.DalsaLorApi;
using Stubs.HttpStandIn;
using Xunit;

namespace RestClients.Tests
{
    public sealed class DalsaLorTests : IDisposable
    {
        private readonly DalsaLorApiServer _server;
        private readonly IDalsaLorClient _client;

        public DalsaLorTests()
        {
            _server = new DalsaLorApiServer(HttpStandInServer.FreePort(), StandIns.Certificate);
            _server.Load(StandIns.Data("DalsaLor.json"));
            _server.Start();
            // As the host does: default settings from the builder, pointed at the stand-in.
            var setting = (DalsaLorSetting)new DalsaLorConnectionSettingsBuilder().GetDefaultSettings();
            // The base address must end in "v2/" and must use HTTPS; a plain http address is
            // refused when the service is created.
            setting.BaseAddress = _server.Url + "v2/";
            var host = new DalsaLorServiceClient();
            _client = (IDalsaLorClient)host.CreateService(host.CreateServiceFactory(setting));
        }

        public void Dispose() => _server.Dispose();

        [Fact]
        public void GetInvoicesSince_ListsThenShowsEachInvoice_BackingOffWhenTheFirewallAnswers403()
        {
            // Above two requests per second the server answers 403 the way a firewall would. The
            // reader waits about one second and retries, so the run takes at least 1000 ms.
            _server.RequestsPerSecond = 2;
            var reader = new DalsaLorInvoiceReader(_client);

            var watch = System.Diagnostics.Stopwatch.StartNew();
            var messages = reader.GetInvoicesSince("sample-key", "2,8", new DateTime(2026, 11, 1)).Result;

            // The third request (the second invoice/show) met the 403 and was retried after 1 s.
            Assert.True(watch.ElapsedMilliseconds >= 1000);

            Assert.Equal(new[] { "F0001", "F0002" }, messages.Select(m => m.InvoiceCode));
            Assert.Equal("DB0007", messages[1].DebtorCode);
            Assert.Equal("Taart", ((Galbemex.DalsaLor.Models.InvoiceLine)messages[1].Invoice.GetInvoiceLines()[0]).Description);
        }

        [Fact]
        public void GetInvoices_KeepsOnlyModifiedSinceAndWantedStatus()
        {
            // The date filter takes "yyyy-MM-dd HH:mm:ss", and an empty status list applies no
            // status filter.
            Assert.Equal(new[] { "F0002" }, _client.GetInvoices("sample-key", "", "2026-11-15 00:00:00").Result.Select(m => m.InvoiceCode));
            // Spaces around entries are trimmed and a non-numeric entry is ignored. A list holding
            // only "x" matches nothing rather than everything.
            Assert.Equal(new[] { "F0002" }, _client.GetInvoices("sample-key", "8, x", null).Result.Select(m => m.InvoiceCode));
            Assert.Empty(_client.GetInvoices("sample-key", "x", null).Result);
        }

        [Fact]
        public void GetDebtorAndDownloadInvoice()
        {
            Assert.Equal("Groningen", _client.GetDebtor("sample-key", "DB0007").Result.City);

            var pdf = _client.DownloadInvoice("sample-key", "F0001").Result;
            Assert.Equal("F0001.pdf", pdf.Filename);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Convert.FromBase64String(pdf.Base64)));
        }

        [Fact]
        public void ApiErrors_AreMappedByTheHostAdapter()
        {
            // Calls return tasks, so .Result wraps the API's exception in an AggregateException.
            var error = Assert.Throws<AggregateException>(() => _client.GetDebtor("wrong-key", "DB0007").Result).InnerException;
            Assert.IsType<DalsaLorApiException>(error);
            Assert.Equal("Invalid API key", error.Message);

            var host = new DalsaLorServiceClient();
            var errorData = new ErrorData();
            host.HandleError(errorData, error);
            // The host adapter numbers an API error as 256.
            Assert.Equal(256, errorData.ErrorNumber);

            // The API's own rate-limit answer (an error status, not the firewall's 403).
            _server.RequestsPerSecond = 1;
            _server.RateLimitAsError = true;
            var rateLimit = Assert.Throws<AggregateException>(() =>
            {
                _client.GetDebtor("sample-key", "DB0007").Wait();
                _client.GetDebtor("sample-key", "DB0007").Wait();
            }).InnerException;
            Assert.IsType<DalsaLorRateLimitException>(rateLimit);
            host.HandleError(errorData, rateLimit);
            Assert.Equal(403, errorData.ErrorNumber);
            Assert.Equal("Rate limit exceeded: too many requests", errorData.Message);
            // An exception the adapter does not map leaves ErrorNumber at its previous value, 403.
            host.HandleError(errorData, new InvalidOperationException("other"));
            Assert.Equal(403, errorData.ErrorNumber);
        }

        [Fact]
        public void NotFoundAndPlainHttp_AreRefused()
        {
            var error = Assert.Throws<AggregateException>(() => _client.GetDebtor("sample-key", "NOPE").Result).InnerException;
            Assert.Equal("Debtor not found", error.Message);

            var plain = new DalsaLorSetting { BaseAddress = "http://127.0.0.1/v2/", RequestTimeout = TimeSpan.FromSeconds(5) };
            var host = new DalsaLorServiceClient();
            Assert.StartsWith("DalsaLor BaseAddress must use HTTPS", Assert.Throws<ArgumentException>(() => host.CreateService(host.CreateServiceFactory(plain))).Message);
            // CreateServiceFactory refuses any argument that is not a settings object.
            Assert.Throws<ArgumentException>(() => host.CreateServiceFactory("not settings"));
        }
    }
}
