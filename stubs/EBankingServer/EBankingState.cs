// Stand-in for the e-banking server's store (see EBankingServer.cs): what the server keeps, kept in
// memory. The clients fill most of it through the routes; what only the banks or the registration
// process would bring (accounts, registrations, transactions, statements) is given to it, by a
// test or by --data FILE.json.
using System;
using System.Collections.Generic;
using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;
using DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.Reports;
using DraneTia.EBanking.RestApi.v1.Contracts.Transactions;

namespace Stubs.EBankingServer
{
    public sealed class EBankingState
    {
        /// <summary>The bank accounts of each license; a license not listed here is refused (403).</summary>
        public Dictionary<string, List<BankAccountOptions>> Accounts { get; set; } = new Dictionary<string, List<BankAccountOptions>>();

        public Dictionary<string, LicenseDto> Licenses { get; set; } = new Dictionary<string, LicenseDto>();
        public Dictionary<string, LicenseDto> MelsalixLicenses { get; set; } = new Dictionary<string, LicenseDto>();
        public Dictionary<string, SharedInstallationDto> SharedInstallations { get; set; } = new Dictionary<string, SharedInstallationDto>();
        public Dictionary<string, LicenseDto> BrisavioLicenses { get; set; } = new Dictionary<string, LicenseDto>();
        public Dictionary<string, ExternalLicense> ExternalLicenses { get; set; } = new Dictionary<string, ExternalLicense>();

        /// <summary>Bank accounts registered for licenses (back office, Brisavio, Melsalix and apps sync).</summary>
        public List<BankAccountRegistrationDto> AccountRegistrations { get; set; } = new List<BankAccountRegistrationDto>();

        /// <summary>Client registrations of each license.</summary>
        public Dictionary<string, List<RegistrationDto>> Registrations { get; set; } = new Dictionary<string, List<RegistrationDto>>();
        public List<Psd2RegistrationDto> Psd2Registrations { get; set; } = new List<Psd2RegistrationDto>();

        public List<Transaction> Transactions { get; set; } = new List<Transaction>();
        public List<BankStatement> Statements { get; set; } = new List<BankStatement>();

        /// <summary>The accounts each license has had active, with the date they became active.</summary>
        public Dictionary<string, List<ActiveBankAccountsReportElement>> ActiveAccounts { get; set; } = new Dictionary<string, List<ActiveBankAccountsReportElement>>();

        public ApplicationDetails Application { get; set; } = new ApplicationDetails { Name = "", RedirectUris = new List<string>(), Branding = new ApplicationBranding() };
        public List<WebhookDto> Webhooks { get; set; } = new List<WebhookDto>();
        public Dictionary<Guid, string> WebhookSecrets { get; set; } = new Dictionary<Guid, string>();
        public Dictionary<Guid, PreRegistrationData> PreRegistrations { get; set; } = new Dictionary<Guid, PreRegistrationData>();

        /// <summary>Submitted payment and direct debit orders, and the status of each batch by its id.</summary>
        public List<object> BankOrders { get; set; } = new List<object>();
        public Dictionary<string, BankOrderStatusData> BatchStatus { get; set; } = new Dictionary<string, BankOrderStatusData>();

        /// <summary>Names on the PEP and sanction lists: orders to or from them are blocked.</summary>
        public List<string> SanctionedNames { get; set; } = new List<string>();

        /// <summary>The open synchronisation locks: back-office licenses, shared installations, Melsalix licenses.</summary>
        public HashSet<Guid> LicenseLocks { get; set; } = new HashSet<Guid>();
        public HashSet<Guid> SharedInstallationLocks { get; set; } = new HashSet<Guid>();
        public HashSet<Guid> MelsalixLocks { get; set; } = new HashSet<Guid>();

        /// <summary>When set, the store is unavailable and every request fails with 500.</summary>
        public bool Outage { get; set; }

        public int PageSize { get; set; } = 100;
    }
}
