using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;
using DraneTia.EBanking.RestApi.v1.Contracts.Brisavio;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;
using DraneTia.EBanking.RestApi.v1.Contracts.Melsalix;
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.Reports;

namespace DraneTia.EBanking.ServiceClient;

/// <summary>
/// Creates the clients of the e-banking REST services.
/// </summary>
public interface IServiceFactory
{
    IClientRegistrationsService CreateClientRegistrationsService();

    IBankOrderService CreateBankOrderService();

    IBackOfficeService CreateBackOfficeService();

    /// <summary>
    /// Returns the same contract type as CreatePreRegistrationService, so callers choose between
    /// the two by method, not by type.
    /// </summary>
    IPreRegistrationsService CreateOnPremisePreregistrationsService();

    IReportService CreateReportService();

    IMelsalixSyncService CreateMelsalixSyncService();

    IBrisavioSyncService CreateBrisavioSyncService();

    ILicensesSyncService CreateLicensesSyncService();

    IWebhookService CreateWebhookService();

    IApplicationService CreateApplicationService();

    IPreRegistrationsService CreatePreRegistrationService();

    ITransactionsApiService CreateTransactionsService();

    IRegistrationService CreateRegistrationService();

    /// <summary>
    /// Callers get a compiler warning; the attribute points them to CreateTransactionsService
    /// instead.
    /// </summary>
    [Obsolete("Use the transaction service.")]
    IBankStatementService CreateBankStatementService();
}
