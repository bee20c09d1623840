/*
 * Tests for the company and debtor SOAP clients, run against a local HTTPS payroll server. xUnit
 * builds a new instance of this class for each test, so each test gets its own server on a free
 * port, loaded from a JSON data file and disposed afterwards. A static constructor sets a
 * certificate check that accepts only the server's own certificate. The tests cover the returned
 * DTOs, the error numbers and messages taken from SOAP faults, and the default connection
 * settings. The last test injects a client factory that breaks the channel while the request is
 * being sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml.Linq;
using DraneTia.Brisavio2;
using DraneTia.Brisavio2.BrisavioDebtorService;
using Stubs.BrisavioPayroll;
using Stubs.HttpStandIn;
using Xunit;

namespace Brisavio.Tests
{
    public sealed class BrisavioClientTests : IDisposable
    {
        /// <summary>
        /// The directory of the test assembly, taken from its CodeBase URI; the certificate and
        /// Brisavio.json are read from this directory.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(BrisavioClientTests).Assembly.CodeBase).LocalPath);
        // The certificate the stand-in presents; the WCF client trusts it, and only it.
        private static readonly X509Certificate2 Certificate = new X509Certificate2(Path.Combine(Folder, "StandIn.pfx"), string.Empty);
        private readonly BrisavioPayrollServer _server;
        /// <summary>
        /// Built from the builder's defaults and cast to the concrete settings type;
        /// DefaultConnectionSettings_FallBackToTheirDefaults checks these values.
        /// </summary>
        private readonly BrisavioConnectionSettings _settings = (BrisavioConnectionSettings)new ConnectionSettingsBuilder().GetDefaultSettings();

        static BrisavioClientTests()
        {
            // Replaces the ServicePointManager callback for the whole process. A certificate
            // passes only when its hash string equals the hash of the loaded .pfx, and a null
            // certificate is rejected. Setting it once in the static constructor means it is in
            // place before any test sends a request.
            ServicePointManager.ServerCertificateValidationCallback =
                (sender, certificate, chain, errors) => certificate != null && certificate.GetCertHashString() == Certificate.GetCertHashString();
        }

        public BrisavioClientTests()
        {
            // Load must run before Start so the server already holds its data when the first
            // request arrives.
            _server = new BrisavioPayrollServer(HttpStandInServer.FreePort(), Certificate);
            _server.Load(Path.Combine(Folder, "Brisavio.json"));
            _server.Start();
        }

        public void Dispose() => _server.Dispose();

        /// <summary>
        /// The address ends in soap/v3/CompanyService.asmx and the domain "kantoor" is passed as a
        /// separate argument. The token defaults to the valid one; the bad-token test passes
        /// "wrong".
        /// </summary>
        private BrisavioCompanyClient Companies(string token = "sample-token") =>
            new BrisavioCompanyClient("sample-user", token, _server.Url + "soap/v3/CompanyService.asmx", "kantoor", _settings);

        [Fact]
        public void GetAllCompanies()
        {
            var result = Companies().GetAllCompanies();

            Assert.Equal((int)ErrorNumber.NoError, result.ErrorNumber);
            // Result is an untyped ArrayList, so each element is cast to the company DTO.
            var companies = ((System.Collections.ArrayList)result.Result).Cast<DraneTia.Brisavio2.Dto.Company>().ToList();
            Assert.Equal(new[] { "Bakkerij Noord", "Slagerij Zuid" }, companies.Select(c => c.Name));
            Assert.Equal(101, companies[0].Number);
            Assert.Equal("Week4", companies[1].SalaryDeclarationPeriod);
        }

        [Fact]
        public void GetSalaryRuns_OfACompanyAndYear()
        {
            var result = Companies().GetSalaryRuns(1, 2026);

            var runs = ((System.Collections.ArrayList)result.Result).Cast<DraneTia.Brisavio2.Dto.RunInfo>().ToList();
            Assert.Equal(new[] { 11, 12 }, runs.Select(r => r.Id));
            Assert.True(runs[0].IsLocked);
            Assert.Equal(new DateTime(2026, 2, 25, 10, 0, 0), runs[1].RunAt);
            // A year with no runs gives an empty list, not a null Result.
            Assert.Empty((System.Collections.ArrayList)Companies().GetSalaryRuns(1, 2025).Result);
        }

        [Fact]
        public void GetJournalXml_ByCompanyCostCenterDepartmentAndEmployee()
        {
            var client = Companies();

            // Run 11 is the first run returned by GetSalaryRuns; each of the four groupings
            // returns its journal as an XML string that is parsed here.
            var byCompany = XElement.Parse((string)client.GetJournalXmlByCompany(1, 11, 2026).Result);
            var byCostCenter = XElement.Parse((string)client.GetJournalXmlByCostCenter(1, 11, 2026).Result);
            var byDepartment = XElement.Parse((string)client.GetJournalXmlByDepartment(1, 11, 2026).Result);
            var byEmployee = XElement.Parse((string)client.GetJournalXmlByEmployee(1, 11, 2026).Result);

            Assert.Equal("5500.00", byCompany.Elements("Line").Single(l => (string)l.Attribute("Account") == "4000").Attribute("Debit").Value);
            Assert.Equal(new[] { "100", "200", "100", "200" }, byCostCenter.Elements("Line").Select(l => (string)l.Attribute("CostCenter")));
            Assert.Equal("Winkel", (string)byDepartment.Elements("Line").Last().Attribute("Department"));
            Assert.Equal("1002", (string)byEmployee.Elements("Line").Last().Attribute("Employee"));
        }

        [Fact]
        public void GetEnvironment_OfTheDebtor()
        {
            var client = new BrisavioDebtorClient("sample-user", "sample-token", _server.Url + "soap/v3/DebtorService.asmx", _settings);

            var result = client.GetEnvironment();
            // The server's error message is passed as the assertion message, so a failure shows
            // why the call was refused.
            Assert.True(result.ErrorNumber == 0, result.ErrorMessage);
            var environment = (DraneTia.Brisavio2.Dto.Environment)result.Result;

            Assert.Equal("kantoor", environment.Domain);
            Assert.Equal("salaris", environment.SubDomain);
        }

        [Fact]
        public void ABadToken_GivesTheErrorNumberOfTheFault_AndNoResult()
        {
            var companies = Companies("wrong").GetAllCompanies();
            var environment = new BrisavioDebtorClient("sample-user", "wrong", _server.Url + "soap/v3/DebtorService.asmx", _settings).GetEnvironment();

            // A bad token gives the same fault number, 1001, through both clients, and Result
            // stays null. An unknown run, 99, gives a different number, 2002.
            Assert.Equal(1001, companies.ErrorNumber);
            Assert.Contains("Invalid username, token or domain", companies.ErrorMessage);
            Assert.Null(companies.Result);
            Assert.Equal(1001, environment.ErrorNumber);
            Assert.Null(environment.Result);
            Assert.Equal(2002, Companies().GetJournalXmlByCompany(1, 99, 2026).ErrorNumber);
        }

        [Fact]
        public void AnAddressThatEmbedsTheDomain_NeedsNoDomainArgument()
        {
            // Here the domain is part of the URL path, so the constructor without a domain
            // argument is used.
            var client = new BrisavioCompanyClient("sample-user", "sample-token", _server.Url + "kantoor/soap/v3/CompanyService.asmx", _settings);

            Assert.Equal(2, ((System.Collections.ArrayList)client.GetAllCompanies().Result).Count);
            // The token is empty rather than null, yet the constructor still throws
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new BrisavioCompanyClient("sample-user", "", _server.Url, "kantoor", _settings));
        }

        [Fact]
        public void DefaultConnectionSettings_FallBackToTheirDefaults()
        {
            // Expected defaults: open 10 s, send 5 min, receive 10 min, and no proxy.
            Assert.Equal(TimeSpan.FromSeconds(10), _settings.OpenTimeout);
            Assert.Equal(TimeSpan.FromMinutes(5), _settings.SendTimeout);
            Assert.Equal(TimeSpan.FromMinutes(10), _settings.ReceiveTimeout);
            Assert.Null(_settings.ProxyAddress);
        }

        [Fact]
        public void AFaultedChannel_StillGivesTheErrorResult()
        {
            // The constructor overload that takes a factory lets the test supply a client whose
            // channel breaks.
            var result = new BrisavioDebtorClient("sample-user", "sample-token", _server.Url + "soap/v3/DebtorService.asmx", new FaultingDebtorClientFactory(), _settings).GetEnvironment();

            Assert.Equal((int)ErrorNumber.CommunicationError, result.ErrorNumber);
        }

        // Faults the channel as it sends the request and fails the call, as a broken connection can.
        private sealed class FaultingDebtorClientFactory : IDebtorClientFactory, IEndpointBehavior, IClientMessageInspector
        {
            public DebtorServiceSoapClient CreateClient(string remoteAddress, BrisavioConnectionSettings connectionSettings)
            {
                // Transport security over the given address. The connectionSettings argument is
                // not used.
                var client = new DebtorServiceSoapClient(new BasicHttpBinding(BasicHttpSecurityMode.Transport), new EndpointAddress(remoteAddress));
                // Adding itself as an endpoint behavior makes WCF call ApplyClientBehavior, which
                // registers this object as a message inspector.
                client.Endpoint.Behaviors.Add(this);
                return client;
            }

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                // CommunicationObject.Fault is non-public, so it is reached by reflection;
                // Type.EmptyTypes selects the overload with no parameters. This puts the channel
                // in the Faulted state before the exception is thrown, so the client has to map a
                // call that failed on a faulted channel to CommunicationError.
                typeof(CommunicationObject).GetMethod("Fault", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(channel, null);
                throw new CommunicationException("The connection was closed.");
            }

            public void AfterReceiveReply(ref Message reply, object correlationState) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) => clientRuntime.MessageInspectors.Add(this);
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
            public void Validate(ServiceEndpoint endpoint) { }
        }
    }
}
