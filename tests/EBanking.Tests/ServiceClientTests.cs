using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using DraneTia.EBanking.Core.GalbemexApplications;
using DraneTia.EBanking.Core.Registration;
using DraneTia.EBanking.Core.Transactions;
using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;
using DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.Reports;
using DraneTia.EBanking.RestApi.v1.Contracts.Transactions;
using DraneTia.EBanking.ServiceClient;
using Stubs.EBankingServer;
using Xunit;
using ActivationStatus = DraneTia.EBanking.RestApi.v1.Contracts.BackOffice.ActivationStatus;

namespace DraneTia.EBanking.Tests
{
    // The stand-in e-banking server, on a free port of 127.0.0.1, shared by the tests of a class.
    public sealed class StandIn : IDisposable
    {
        public StandIn()
        {
            // Each fixture takes a free port, so servers of parallel test classes don't collide.
            int port = TestPorts.FreePort();
            Server = new EBankingServer(port);
            Server.Start();
            // The client's certificate only travels over TLS; over the stand-in's plain http it
            // only keys the factory's HttpClient cache, so a public certificate is enough.
            Certificate = new X509Certificate2(Convert.FromBase64String(ClientCertificate));
        }

        // A self-signed certificate "CN=e-banking test client" (DER, no private key).
        const string ClientCertificate =
            "MIICHjCCAYegAwIBAgIUDX/ejPMs6rs50DOO68+j+B+bfxUwDQYJKoZIhvcNAQELBQAwIDEeMBwGA1UEAwwVZS1iYW5raW5nIHRlc3QgY2xpZW50MCAXDTI2MTIxMzIxNTEyOVoYDzIxMjYxMTE5MjE1MTI5WjAgMR4wHAYDVQQDDBVlLWJhbmtpbmcgdGVzdCBjbGllbnQwgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAOfLIHz2iU/eQz5ZNRfVNgTzTbGcVgjHNbi49JhrHrThNolhxrxLMhkAiQHjqeGrIvl1dmXfiU9T+KOFJQiSyHZU1oIiQXvBtkOPx4M/sGTck7hrepLfoBX1uAxvBSxvXx5A1//NOyO2+MPgPqQdPzhPaPnPXL4NsgGdJ0oFSYubAgMBAAGjUzBRMB0GA1UdDgQWBBSlBjIe7Trk7PceXpXbTLz7wY9H7zAfBgNVHSMEGDAWgBSlBjIe7Trk7PceXpXbTLz7wY9H7zAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4GBAJ6oRIPKCFK6zt2hCUU3IC3zYDQrsEGG9W1Mf1fKGEdhjqTr76tNpUYWw2y9fFC6HgowjA+UB+9X7K4nv2L/42z+kckfIa2ng137GORW6XJVYQoU5AvnBfjwtb+5wXZM6zWtRqVUyWtuHmKv8lPMzHfMe/J5BTHf5yME0Rx33+3F";

        public EBankingServer Server { get; }
        public X509Certificate2 Certificate { get; }
        public void Dispose() => Server.Dispose();
    }

    public class ServiceClientTests : IClassFixture<StandIn>
    {
        const string License = "AV1234567C";
        const string Iban = "NL91ABNA0417164300";
        /// <summary>
        /// xUnit makes a new instance per test while the server is shared, so each test hands the
        /// server an empty state.
        /// </summary>
        readonly EBankingState _state = new EBankingState();
        readonly ServiceFactory _factory;

        public ServiceClientTests(StandIn standIn)
        {
            standIn.Server.State = _state;
            // Only the first account has permissions. The second triggers the signing-permission
            // failure in the order test.
            _state.Accounts[License] = new List<BankAccountOptions>
            {
                new BankAccountOptions { AccountNumber = Iban, CanRetrieveTransactions = true, CanSubmitPayments = true, CanSubmitDirectDebit = true },
                new BankAccountOptions { AccountNumber = "NL02RABO0123456789" },
            };
            // No Language: a caller's own settings may leave it out.
            _factory = new ServiceFactory(new ConnectionSettings { BaseAddress = standIn.Server.BaseAddress, SendTimeout = TimeSpan.FromSeconds(20) }, standIn.Certificate);
        }

        /// <summary>
        /// By default the registration is active, with timestamp 0 and no linked registration id.
        /// </summary>
        static BankAccountRegistrationDto Registration(string account, string license, long timestamp = 0, Guid registration = default) =>
            new BankAccountRegistrationDto { BankAccountNumber = account, License = license, ActivationStatus = ActivationStatus.Active, Timestamp = timestamp, RegistrationId = registration };

        [Fact]
        public async Task RefusesLicenseActivation()
        {
            var error = await Assert.ThrowsAsync<UnauthorizedAccessException>(() =>
                _factory.CreateRegistrationService().ActivateLicense(new LicenseActivationRequest { License = License, Password = "secret" }));
            Assert.Equal("You have no access to the e-banking service.", error.Message);
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() =>
                _factory.CreateBrisavioSyncService().ActivateLicense(new BrisavioLicenseActivationRequest { License = License }));
        }

        [Fact]
        public async Task SyncsBrisavioLicensesAndTheirAccounts()
        {
            var brisavio = _factory.CreateBrisavioSyncService();
            await brisavio.AddOrUpdateLicense(new LicenseDto { LicenseKey = License, CompanyName = "Brakel" });
            // The same key again updates the license instead of adding one.
            await brisavio.AddOrUpdateLicense(new LicenseDto { LicenseKey = License, CompanyName = "Brakel BV", PaymentLicense = true });
            var license = await brisavio.GetLicense(License);
            Assert.Equal("Brakel BV", license.CompanyName);
            // The test expects this flag set, though neither call set it.
            Assert.True(license.BankStatementSnsLicense);

            _state.AccountRegistrations.AddRange(new[] { Registration("NL03", License), Registration("NL01", License), Registration("NL02", "other"), Registration("NL04", License) });
            // Pages are keyed by account number in sorted order, and other licenses' registrations
            // are left out. "" gives NL01, NL03, and NL03 as key gives NL04.
            var first = (await brisavio.GetBankAccountRegistrations("", 2)).ToList();
            Assert.Equal(new[] { "NL01", "NL03" }, first.Select(r => r.BankAccountNumber));
            Assert.Equal(new[] { "NL04" }, (await brisavio.GetBankAccountRegistrations(first.Last().BankAccountNumber, 2)).Select(r => r.BankAccountNumber));
            Assert.Equal(3, (await brisavio.GetBankAccountRegistrations(License, null, 10)).Count());

            await brisavio.DeleteLicense(License);
            // Deleting a license also removes its account registrations.
            Assert.Empty(await brisavio.GetBankAccountRegistrations("", 10));
            var missing = await Assert.ThrowsAsync<ServiceException>(() => brisavio.GetLicense(License));
            // The message starts with the HTTP status name.
            Assert.StartsWith("NotFound", missing.Message);
        }

        [Fact]
        public async Task SyncsBackOfficeLicensesAndSharedInstallations()
        {
            var backOffice = _factory.CreateBackOfficeService();
            Guid update = await backOffice.BeginUpdateLicenses();
            await backOffice.UpdateLicenses(new UpdateLicensesRequest { LicensesUpdateId = update, Licenses = new Dictionary<string, LicenseDto> { ["AvKey"] = new LicenseDto { LicenseKey = "AvKey", CompanyName = "Brakel BV" } } });
            await backOffice.EndUpdateLicenses(update);
            Assert.Equal("Brakel BV", _state.Licenses["AvKey"].CompanyName);
            // Once ended, an update id is refused.
            await Assert.ThrowsAsync<InvalidRequestException>(() => backOffice.UpdateLicenses(new UpdateLicensesRequest { LicensesUpdateId = update }));

            Guid shared = await backOffice.BeginUpdateSharedInstallations();
            await backOffice.UpdateSharedInstallations(new UpdateSharedInstallationRequest { UpdateId = shared, SharedInstallations = new Dictionary<string, SharedInstallationDto> { ["S-1"] = new SharedInstallationDto { SubscriptionNumber = "S-1", InstallationActive = true } } });
            await backOffice.EndUpdateSharedInstallations(shared);
            Assert.True(_state.SharedInstallations["S-1"].InstallationActive);
            // Ending the update releases its locks.
            Assert.Empty(_state.SharedInstallationLocks);

            var registration = Guid.NewGuid();
            _state.Registrations["AvKey"] = new List<RegistrationDto> { new RegistrationDto { RegistrationId = registration, BankId = "ABNANL2A" } };
            _state.AccountRegistrations.AddRange(new[] { Registration(Iban, "AvKey", registration: registration), Registration("NL02", "AvKey") });
            _state.Statements.Add(new BankStatement { BankStatementIdentifier = new BankStatementIdentifier { AccountNumber = Iban, Year = 2024, ReferenceNumber = 7 }, StatementDate = new DateTime(2024, 3, 1) });
            _state.Statements.Add(new BankStatement { BankStatementIdentifier = new BankStatementIdentifier { AccountNumber = Iban, Year = 2024, ReferenceNumber = 8 }, StatementDate = new DateTime(2024, 3, 2) });
            Assert.Equal(2, (await backOffice.GetBankAccountRegistrations("", 5)).Count());
            var details = (await backOffice.GetBankAccountDetails(Iban)).Single();
            Assert.Equal("Brakel BV", details.CompanyName);
            // The bank id comes from the registration that the account links to by RegistrationId.
            Assert.Equal("ABNANL2A", details.BankId);
            var summary = await backOffice.GetMostRecentBankStatementSummary(Iban);
            // The most recent statement is reference 8, with the later date.
            Assert.Equal(8, summary.StatementNumber);
            Assert.Equal(new DateTime(2024, 3, 2), summary.Date);
        }

        [Fact]
        public async Task SyncsMelsalixLicenses()
        {
            var melsalix = _factory.CreateMelsalixSyncService();
            Guid update = await melsalix.BeginUpdateLicenses();
            await melsalix.UpdateLicenses(new UpdateLicensesRequest { LicensesUpdateId = update, Licenses = new Dictionary<string, LicenseDto> { ["M1"] = new LicenseDto { LicenseKey = "M1" } } });
            await melsalix.EndUpdateLicenses(update);
            // Ending the same update twice is refused.
            await Assert.ThrowsAsync<InvalidRequestException>(() => melsalix.EndUpdateLicenses(update));
            _state.AccountRegistrations.AddRange(new[] { Registration("NL01", "M1"), Registration("NL02", License) });
            // Only registrations of licenses sent through this service are listed, so the License
            // registration is left out.
            Assert.Equal("NL01", (await melsalix.GetBankAccountRegistrations(null, 10)).Single().BankAccountNumber);
        }

        [Fact]
        public async Task SyncsAppLicensesAndPsd2Registrations()
        {
            var licenses = _factory.CreateLicensesSyncService();
            await licenses.AddOrUpdateLicense(new ExternalLicense { LicenseKey = License, CompanyName = "Brakel BV", PaymentLicense = true });
            // A license counts as active only once it has a registration.
            Assert.False((await licenses.GetLicense(License)).IsActive);
            _state.AccountRegistrations.AddRange(new[] { Registration("NL01", License, 30), Registration("NL02", License, 10), Registration("NL03", "other", 20) });
            var details = await licenses.GetLicense(License);
            Assert.True(details.IsActive && details.PaymentLicense);
            // Ordered by timestamp, so a page of one gives NL02 (10). Starting after 10 gives NL01
            // (30). NL03 belongs to another license.
            var changed = (await licenses.GetBankAccountRegistrations("", 1)).Single();
            Assert.Equal("NL02", changed.BankAccountNumber);
            Assert.Equal("NL01", (await licenses.GetBankAccountRegistrations(License, changed.Timestamp.ToString(), 5)).Single().BankAccountNumber);

            // Ids 1 to 3, with id 2 on another license.
            _state.Psd2Registrations.AddRange(Enumerable.Range(1, 3).Select(i => new Psd2RegistrationDto { RegistrationId = new Guid(i, 0, 0, new byte[8]), License = i == 2 ? "other" : License }));
            var page = (await licenses.GetPsd2Registrations(null, 2)).ToList();
            Assert.Equal(2, page.Count);
            // The page of two holds ids 1 and 2, so continuing after id 2 leaves only id 3.
            Assert.Single(await licenses.GetPsd2Registrations(page[1].RegistrationId.ToString(), 2));
            // With the license filter, id 2 drops out.
            Assert.Equal(2, (await licenses.GetPsd2Registrations(null, 5, License)).Count());

            await licenses.DeleteLicense(License);
            await Assert.ThrowsAsync<ServiceException>(() => licenses.GetLicense(License));
        }

        [Fact]
        public async Task GetsAndPatchesTheApplication()
        {
            var application = _factory.CreateApplicationService();
            await application.PatchApplication(new[]
            {
                new PatchUpdateRow { Op = "replace", Path = "/name", Value = "Boekhouden" },
                new PatchUpdateRow { Op = "replace", Path = "/redirectUris", Value = "https://127.0.0.1/a, https://127.0.0.1/b" },
            });
            var details = await application.GetApplicationDetails();
            Assert.Equal("Boekhouden", details.Name);
            Assert.Equal(2, details.RedirectUris.Count());
            // Removing the name is refused.
            await Assert.ThrowsAsync<InvalidRequestException>(() => application.PatchApplication(new[] { new PatchUpdateRow { Op = "remove", Path = "/name" } }));
        }

        [Fact]
        public async Task ManagesWebhooks()
        {
            var webhooks = _factory.CreateWebhookService();
            var created = await webhooks.CreateWebhook(new WebhookCreateRequest { WebhookType = WebhookType.TransactionReceived, Url = "https://127.0.0.1/hook" });
            var listed = (await webhooks.GetWebhooks()).Single();
            Assert.Equal(created.Id, listed.Id);
            Assert.Equal(WebhookType.TransactionReceived, listed.WebhookType);
            var rotated = await webhooks.RotateWebhookSecret(created.Id);
            Assert.NotEqual(created.Secret, rotated.Secret);
            // The new secret replaces the stored one.
            Assert.Equal(rotated.Secret, _state.WebhookSecrets[created.Id]);
            await webhooks.DeleteWebhook(created.Id);
            Assert.Empty(await webhooks.GetWebhooks());
            // Deleting a webhook that is already gone fails.
            await Assert.ThrowsAsync<ServiceException>(() => webhooks.DeleteWebhook(created.Id));
        }

        [Fact]
        public async Task PreRegistersThroughBothRoutes()
        {
            var data = new PreRegistrationData { PreRegistrationType = PreRegistrationType.NewRegistration, Licenses = new[] { License }, CompanyName = "Brakel BV", BankAccountNumber = Iban };
            var online = await _factory.CreatePreRegistrationService().CreatePreregistration(data);
            var onPremise = await _factory.CreateOnPremisePreregistrationsService().CreatePreregistration(data);
            // The two routes create separate pre-registrations.
            Assert.NotEqual(online.Id, onPremise.Id);
            Assert.Equal("Brakel BV", _state.PreRegistrations[onPremise.Id].CompanyName);
            // Incomplete data is refused.
            await Assert.ThrowsAsync<InvalidRequestException>(() => _factory.CreatePreRegistrationService().CreatePreregistration(new PreRegistrationData { CompanyName = "x" }));
        }

        [Fact]
        public async Task PagesAccountsAndBlocksClientRegistrations()
        {
            var ids = Enumerable.Range(1, 3).Select(i => new Guid(i, 0, 0, new byte[8])).ToList();
            // Index 7 of the id's text is its last digit of i, so the names are C1, C2, C3.
            _state.Registrations[License] = ids.Select(id => new RegistrationDto { RegistrationId = id, CompanyName = "C" + id.ToString().Substring(7, 1) }).ToList();
            _state.AccountRegistrations.Add(Registration(Iban, License, registration: ids[1]));
            // Page size 2 splits the three registrations over two pages.
            _state.PageSize = 2;
            var clients = _factory.CreateClientRegistrationsService();
            // Guid.Empty asks for the first page. The next page is keyed by the last id seen.
            var page = (await clients.GetRegistrations(License, Guid.Empty)).ToList();
            Assert.Equal(ids.Take(2), page.Select(r => r.RegistrationId));
            Assert.Equal(ids[2], (await clients.GetRegistrations(License, page[1].RegistrationId)).Single().RegistrationId);
            Assert.Equal(Iban, (await clients.GetBankAccountsOfRegistration(License, ids[1])).Single().BankAccountNumber);
            await clients.BlockRegistration(new BlockClientRequest { License = License, RegistrationId = ids[1] });
            Assert.Equal(BlockedStatus.Blocked, _state.Registrations[License][1].BlockedStatus);
            // Blocking a registration also blocks the accounts linked to it.
            Assert.Equal(ActivationStatus.Blocked, (await clients.GetBankAccountsOfRegistration(License, ids[1])).Single().ActivationStatus);
        }

        /// <summary>
        /// Only the account, batch id and counterparty vary, so each failure below has one cause.
        /// </summary>
        static BatchedPaymentOrderRequest Payment(string account, string batchId, string counterparty = "Leverancier BV") => new BatchedPaymentOrderRequest
        {
            License = License,
            Accountholder = new Accountholder { Name = "Brakel BV", BankAccountNumber = account, Currency = "EUR" },
            BatchedPaymentOrder = new BatchedPaymentOrder
            {
                BankOrderIdentifier = "order-" + batchId,
                Batches = { new PaymentOrderBatch { BatchId = batchId, ProcessingDate = DateTime.Today, Lines = { new BankOrderLine { Amount = 12.5m, CurrencyCode = "EUR", AccountNumber = "NL02RABO0123456789", CounterpartyName = counterparty } } } },
            },
        };

        [Fact]
        public async Task SubmitsBatchedOrdersAndReadsTheirStatus()
        {
            var orders = _factory.CreateBankOrderService();
            Assert.Equal(2, (await orders.GetAccounts(License)).Count());
            await orders.SubmitBatchedPaymentOrder(Payment(Iban, "B1"));
            var status = await orders.GetBankOrderBatchStatus(License, "B1");
            Assert.Equal(BankOrderStatus.Received, status.Status);
            Assert.Equal("B1", status.BatchIdentifier);

            await orders.SubmitBatchedDirectDebit(new BatchedDirectDebitRequest
            {
                License = License,
                Accountholder = new DirectDebitAccountholder { Name = "Brakel BV", BankAccountNumber = Iban, CreditorId = "NL00ZZZ" },
                BatchedDirectDebit = new BatchedDirectDebit { Batches = { new DirectDebitBatch { BatchId = "D1", Lines = { new DirectDebitLine { Amount = 5m, CounterpartyName = "Klant" } } } } },
            });
            Assert.Equal(BankOrderStatus.Received, (await orders.GetBankOrderBatchStatus(License, "D1")).Status);

            // Each submit fails for one reason, in this order: a reused batch id, an unknown
            // account, an account without payment rights, a sanctioned counterparty.
            await Assert.ThrowsAsync<BankOrderValidationException>(() => orders.SubmitBatchedPaymentOrder(Payment(Iban, "B1")));
            await Assert.ThrowsAsync<BankOrderValidationException>(() => orders.SubmitBatchedPaymentOrder(Payment("NL99UNKN0000000001", "B2")));
            await Assert.ThrowsAsync<RepresentativeSigningPermissionsException>(() => orders.SubmitBatchedPaymentOrder(Payment("NL02RABO0123456789", "B3")));
            _state.SanctionedNames.Add("Leverancier BV");
            await Assert.ThrowsAsync<CustomerPepAndSanctionException>(() => orders.SubmitBatchedPaymentOrder(Payment(Iban, "B4")));
            // A refused batch leaves no status behind.
            await Assert.ThrowsAsync<ServiceException>(() => orders.GetBankOrderBatchStatus(License, "B4"));
        }

        [Fact]
        public async Task ReadsAccountsAndTransactions()
        {
            // Three transactions on days 1 to 3, with amounts 1 to 3.
            for (int i = 1; i <= 3; i++)
                _state.Transactions.Add(new Transaction { TransactionIdentifier = new TransactionIdentifier(2024, i, new DraneTia.EBanking.Core.BankAccountNumber(Iban)), BankAccountNumber = Iban, Amount = i, TransactionDate = new DateTime(2024, 1, i) });
            var transactions = _factory.CreateTransactionsService();
            Assert.Equal(new[] { Iban }, await transactions.GetBankAccountNumbers(License));
            // Starting from day 2 leaves amounts 2 and 3.
            var page = (await transactions.GetTransactions(Iban, License, new DateTime(2024, 1, 2), new DateTime(2024, 1, 31))).Transactions.ToList();
            Assert.Equal(new[] { 2m, 3m }, page.Select(t => t.Amount));
            // Continuing after the first transaction of that page leaves only amount 3.
            Assert.Equal(3m, (await transactions.GetTransactions(Iban, License, lastKey: page[0].TransactionIdentifier)).Transactions.Single().Amount);
            var one = await transactions.GetTransaction(Iban, License, page[1].TransactionIdentifier);
            Assert.Equal(new DateTime(2024, 1, 3), one.TransactionDate);
        }

        [Fact]
        public async Task ReadsBankStatementsAndTheActiveAccountsReport()
        {
            var identifier = new BankStatementIdentifier { AccountNumber = Iban, Year = 2024, ReferenceNumber = 3 };
            _state.Statements.Add(new BankStatement { BankStatementIdentifier = identifier, StatementDate = new DateTime(2024, 2, 1), EndBalance = 10m });
#pragma warning disable CS0618
            var statements = _factory.CreateBankStatementService();
#pragma warning restore CS0618
            var ids = (await statements.GetStatementIds(Iban, License, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31))).ToList();
            Assert.Equal(identifier, ids.Single());
            Assert.Equal(10m, (await statements.GetBankStatement(License, ids[0])).EndBalance);
            // An unknown statement comes back without lines instead of throwing.
            Assert.Null((await statements.GetBankStatement(License, new BankStatementIdentifier { AccountNumber = Iban, Year = 2023, ReferenceNumber = 1 })).Lines);

            _state.ActiveAccounts[License] = new List<ActiveBankAccountsReportElement>
            {
                new ActiveBankAccountsReportElement { BankAccountNumber = "NL02", StartDate = new DateTime(2024, 1, 1) },
                new ActiveBankAccountsReportElement { BankAccountNumber = "NL01", StartDate = new DateTime(2024, 6, 1) },
                new ActiveBankAccountsReportElement { BankAccountNumber = "NL03", StartDate = new DateTime(2023, 1, 1) },
            };
            var report = await _factory.CreateReportService().GetActiveBankAccounts(License, new DateTime(2024, 3, 1), null);
            // NL01 starts after the reference date and is left out. The rest are sorted by
            // account.
            Assert.Equal(new[] { "NL02", "NL03" }, report.Select(r => r.BankAccountNumber));
            // Passing NL02 as key returns only the accounts after it.
            Assert.Equal(new[] { "NL03" }, (await _factory.CreateReportService().GetActiveBankAccounts(License, new DateTime(2024, 3, 1), "NL02")).Select(r => r.BankAccountNumber));
        }

        [Fact]
        public async Task MapsTheErrorAnswers()
        {
            var accounts = _factory.CreateBankOrderService();
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => accounts.GetAccounts(""));
            // An empty license and an unknown one both map to UnauthorizedAccessException.
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => accounts.GetAccounts("AV0000000A"));
            _state.Outage = true;
            // A server outage maps to ServiceException, which carries the server's message.
            var error = await Assert.ThrowsAsync<ServiceException>(() => accounts.GetAccounts(License));
            Assert.Equal("The e-banking store is unavailable.", error.Message);

            // The defaults don't depend on any server, so they hold even without one.
            var defaults = ServiceFactoryBase.GetDefaultConnectionSettings();
            Assert.Equal(new Uri("http://127.0.0.1:5090/"), defaults.BaseAddress);
            Assert.Equal(TimeSpan.FromMinutes(1), defaults.SendTimeout);
            Assert.Equal("nl-NL", defaults.Language);
        }
    }
}
