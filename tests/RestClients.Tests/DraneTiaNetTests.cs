/*
 * Runs the DraneTia Net API client against a local HTTP server loaded from a JSON data file,
 * building the service through the host's service client the way the host does. The constructor
 * starts a fresh server with a page size of one for each test, and Dispose stops it. Every API
 * call goes through Call, which starts the Begin method, waits for its callback and then runs End
 * on the test thread, so errors thrown by End reach Assert.Throws. The last tests cover an
 * unreadable raw-socket answer, type registration and SAML signing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using DraneTia.CytaDor.Shared.ComInterop;
using DraneTia.Net.CytaDorApiClient;
using Stubs.DraneTiaNetApi;
using Stubs.HttpStandIn;
using Xunit;

namespace RestClients.Tests
{
    public sealed class DraneTiaNetTests : IDisposable
    {
        /// <summary>
        /// Company id passed to every per-company call below.
        /// </summary>
        private static readonly Guid Bakery = new Guid("5f0c9a10-0000-4000-8000-000000000001");
        private readonly DraneTiaNetApiServer _server;
        private readonly DraneTiaNetServiceClient _host = new DraneTiaNetServiceClient();
        private readonly DraneTiaNetService _service;

        public DraneTiaNetTests()
        {
            // PageSize 1 puts one record on each page, so each page number selects a single item
            // in the tests below.
            _server = new DraneTiaNetApiServer(HttpStandInServer.FreePort(), null) { PageSize = 1 };
            _server.Load(StandIns.Data("DraneTiaNet.json"));
            _server.Start();
            // As the host does: default settings from the builder, given the server and key.
            var settings = (DraneTiaNetSettings)new DraneTiaNetSettingsBuilder().GetDefaultSettings();
            settings.Server = _server.Url;
            settings.ApiKey = "sample-key";
            // Built through the host client's factory rather than the constructor, so the test
            // covers the path the host takes.
            _service = (DraneTiaNetService)_host.CreateService(_host.CreateServiceFactory(settings));
        }

        public void Dispose() => _server.Dispose();

        // Plays the host: Begin with a callback, End once the callback has come.
        private static T Call<T>(Func<AsyncCallback, IAsyncResult> begin, Func<IAsyncResult, T> end)
        {
            // Written by the callback and read after the wait; the event's signal orders the write
            // before the read.
            IAsyncResult completed = null;
            using (var done = new ManualResetEvent(false))
            {
                begin(result => { completed = result; done.Set(); });
                // Fails the test instead of hanging when no callback comes within 30 seconds.
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            }
            // End runs here, outside the callback, so its exceptions are thrown on the test
            // thread.
            return end(completed);
        }

        private AuthenticationData LogOn(string password = "geheim") =>
            Call(cb => _service.BeginLogOn("anna@kantoor.example", password, cb, null), _service.EndLogOn);

        [Fact]
        public void LogOn_ThenCompaniesAndUsersByPage_WhileTheAccessRightIsRefused()
        {
            var auth = LogOn();
            Assert.Equal(new Guid("2b7e1516-28ae-4d2a-a6f0-000000000001"), auth.UserId);

            // The access-right check answers false, while the other calls still succeed with the
            // same token.
            Assert.False(Call(cb => _service.BeginCheckAccessRight(auth, cb, null), _service.EndCheckAccessRight));
            Assert.Equal("Bakkerij Noord", Assert.Single(Call(cb => _service.BeginGetCompanies(auth, 1, cb, null), _service.EndGetCompanies)).Description);
            Assert.Equal("002", Assert.Single(Call(cb => _service.BeginGetCompanies(auth, 2, cb, null), _service.EndGetCompanies)).Code);
            // With one item per page, page 1 is the first company, page 2 the second, and page 3
            // lies past the end and yields an empty list rather than an error.
            Assert.Empty(Call(cb => _service.BeginGetCompanies(auth, 3, cb, null), _service.EndGetCompanies));
            Assert.Equal("Bert Jansen", Assert.Single(Call(cb => _service.BeginGetCompanyUsers(auth, Bakery, 2, cb, null), _service.EndGetCompanyUsers)).FullName);
        }

        [Fact]
        public void ReportsAndInvoicePdf()
        {
            var auth = LogOn();

            var cashFlow = Call(cb => _service.BeginGetCashFlowReport(auth, Bakery, 2, cb, null), _service.EndGetCashFlowReport);
            var inputStatus = Call(cb => _service.BeginGetInputStatusReport(auth, Bakery, cb, null), _service.EndGetInputStatusReport);
            var invoice = Call(cb => _service.BeginGetInvoicePdf(auth, Bakery, "DB0007", "F0001", cb, null), _service.EndGetInvoicePdf);

            // Report and invoice contents arrive as Base64; decoding them to ASCII lets the test
            // find the server's marker text.
            Assert.Contains("Cash flow type 2 001", Encoding.ASCII.GetString(Convert.FromBase64String(cashFlow.Contents)));
            Assert.Contains("Input status 001", Encoding.ASCII.GetString(Convert.FromBase64String(inputStatus.Contents)));
            Assert.Contains("Invoice F0001 DB0007", Encoding.ASCII.GetString(Convert.FromBase64String(invoice.InvoicePdf)));
        }

        [Fact]
        public void Failures_AreTypedByStatus_AndNumberedByTheHostAdapter()
        {
            // A wrong password maps to AuthenticationException, an unknown invoice to
            // DataNotFoundException, and a rejected token to the general DraneTiaNetException
            // carrying the server's message.
            Assert.Throws<AuthenticationException>(() => LogOn("wrong"));
            var auth = LogOn();
            var notFound = Assert.Throws<DataNotFoundException>(() => Call(cb => _service.BeginGetInvoicePdf(auth, Bakery, "DB0007", "F9999", cb, null), _service.EndGetInvoicePdf));
            auth.Token = "expired";
            var refused = Assert.Throws<DraneTiaNetException>(() => Call(cb => _service.BeginGetCompanies(auth, 1, cb, null), _service.EndGetCompanies));
            Assert.Equal("Unauthorized - Invalid token", refused.Message);

            var errorData = new ErrorData { Message = "kept" };
            _host.HandleError(errorData, notFound);
            // For the not-found error the host adapter sets number 256 and leaves the message
            // already in ErrorData.
            Assert.Equal(256, errorData.ErrorNumber);
            Assert.Equal("kept", errorData.Message);
            // For the refused call the number becomes 3 and the exception's message replaces the
            // kept one.
            _host.HandleError(errorData, refused);
            Assert.Equal(3, errorData.ErrorNumber);
            Assert.Equal(refused.Message, errorData.Message);

            // An empty password is rejected synchronously by Begin, before any request is sent or
            // callback made.
            Assert.Equal("Parameter 'password' cannot be null or empty.",
                Assert.Throws<ArgumentException>(() => _service.BeginLogOn("anna@kantoor.example", "", _ => { }, null)).Message);
        }

        [Fact]
        public void AnAnswerWhoseBodyCannotBeRead_StillEndsInTheCallback()
        {
            // A server that names its character set "utf8", which the body cannot be decoded with.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
            // below.
            listener.Start();
            listener.BeginAcceptTcpClient(accepted =>
            {
                using (var client = listener.EndAcceptTcpClient(accepted))
                {
                    var stream = client.GetStream();
                    // A single read takes in the request before answering; its content is not
                    // checked.
                    stream.Read(new byte[4096], 0, 4096);
                    // The answer is well formed apart from the charset name, so the failure can
                    // only come from decoding the body.
                    var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf8\r\nContent-Length: 2\r\nConnection: close\r\n\r\n{}");
                    stream.Write(answer, 0, answer.Length);
                }
            }, null);
            var service = new DraneTiaNetService(new DraneTiaNetSettings { Server = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/", ApiKey = "sample-key" });

            // The decoding failure still ends in the callback and comes out of End as
            // DraneTiaNetException, rather than leaving the call waiting.
            Assert.Throws<DraneTiaNetException>(() => Call(cb => service.BeginLogOn("anna@kantoor.example", "geheim", cb, null), service.EndLogOn));
            listener.Stop();
        }

        [Fact]
        public void RegisterTypes_LetsTheTypeFactoryRebuildAuthenticationData()
        {
            var typeFactory = new TypeFactory();
            _host.RegisterTypes(typeFactory);
            var original = new AuthenticationData(Guid.NewGuid(), "token");

            // After RegisterTypes, the type factory rebuilds an AuthenticationData from an
            // existing instance by its full type name.
            var rebuilt = (AuthenticationData)typeFactory.CreateInstance(typeof(AuthenticationData).FullName, original);

            Assert.Equal(original.UserId, rebuilt.UserId);
            Assert.Equal("token", rebuilt.Token);
        }

        [Fact]
        public void GenerateSsoSaml_SignsTheResponseWithThePfx()
        {
            var saml = SamlGenerator.GenerateSsoSaml(Convert.ToBase64String(StandIns.PfxBytes), "anna@kantoor.example", "https://sso.example/logon");

            // PreserveWhitespace keeps the text exactly as signed; dropping whitespace would
            // change the canonical form and fail the check.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(saml)));
            var signed = new SignedXml(document);
            signed.LoadXml((XmlElement)document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // Passing true checks only the signature against the certificate's key, not the
            // certificate's chain.
            Assert.True(signed.CheckSignature(StandIns.Certificate, true));
            // NameID is looked up in the SAML 2.0 assertion namespace and must carry the user
            // name, while the root's Destination must carry the logon URL.
            Assert.Equal("anna@kantoor.example", document.GetElementsByTagName("NameID", "urn:oasis:names:tc:SAML:2.0:assertion")[0].InnerText);
            Assert.Equal("https://sso.example/logon", document.DocumentElement.GetAttribute("Destination"));
        }
    }
}
