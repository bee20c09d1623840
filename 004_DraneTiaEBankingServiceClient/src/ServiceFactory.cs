/*
 * Creates the REST service clients that callers use. Each Create method returns a new service
 * object. All of them receive the same HttpClient and ConnectionSettings held by the base class,
 * so they share one cached connection per base address and certificate. The single-argument
 * constructor reads the endpoint and other options from application settings, while the
 * two-argument one takes them from the caller.
 */
using System.Security.Cryptography.X509Certificates;
using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;
using DraneTia.EBanking.RestApi.v1.Contracts.Melsalix;
using DraneTia.EBanking.RestApi.v1.Contracts.Brisavio;
using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;
using DraneTia.EBanking.RestApi.v1.Contracts.Reports;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;
using DraneTia.EBanking.ServiceClient.Rest;

namespace DraneTia.EBanking.ServiceClient;

public class ServiceFactory : ServiceFactoryBase, IServiceFactory
{
    /// <summary>
    /// Reads the defaults from application settings on each construction; a missing or malformed
    /// base address setting makes the Uri constructor throw here.
    /// </summary>
    public ServiceFactory(X509Certificate2 clientCertificate)
        : base(GetDefaultConnectionSettings(), clientCertificate)
    {
    }

    public ServiceFactory(ConnectionSettings connectionSettings, X509Certificate2 clientCertificate)
        : base(connectionSettings, clientCertificate)
    {
    }

    public IClientRegistrationsService CreateClientRegistrationsService()
    {
        // The base constructor assigns HttpClient from GetHttpClient, whose return type is
        // non-nullable, so the null-forgiving operator holds once construction has succeeded.
        return new ClientRegistrationsService(HttpClient!, ConnectionSettings);
    }

    public IBankOrderService CreateBankOrderService()
    {
        // BankOrderService also implements the accounts, payments and direct-debit interfaces, but
        // it is returned here only as IBankOrderService.
        return new BankOrderService(HttpClient!, ConnectionSettings);
    }

    public IBackOfficeService CreateBackOfficeService()
    {
        return new BackOfficeService(HttpClient!, ConnectionSettings);
    }

    public IPreRegistrationsService CreateOnPremisePreregistrationsService()
    {
        // Two factory methods return IPreRegistrationsService, each backed by a different
        // implementation class, so the caller chooses by method name and not by return type.
        return new OnPremisePreRegistrationService(HttpClient!, ConnectionSettings);
    }

    public IReportService CreateReportService()
    {
        return new ReportsService(HttpClient!, ConnectionSettings);
    }

    public IMelsalixSyncService CreateMelsalixSyncService()
    {
        return new MelsalixSyncService(HttpClient!, ConnectionSettings);
    }

    public IBrisavioSyncService CreateBrisavioSyncService()
    {
        return new BrisavioService(HttpClient!, ConnectionSettings);
    }

    public ILicensesSyncService CreateLicensesSyncService()
    {
        return new LicensesSyncService(HttpClient!, ConnectionSettings);
    }

    public IWebhookService CreateWebhookService()
    {
        return new WebhookService(HttpClient!, ConnectionSettings);
    }

    public IApplicationService CreateApplicationService()
    {
        return new ApplicationService(HttpClient!, ConnectionSettings);
    }

    public IPreRegistrationsService CreatePreRegistrationService()
    {
        return new PreRegistrationService(HttpClient!, ConnectionSettings);
    }

    public ITransactionsApiService CreateTransactionsService()
    {
        return new TransactionsService(HttpClient!, ConnectionSettings);
    }

    public IRegistrationService CreateRegistrationService()
    {
        return new RegistrationService(HttpClient!, ConnectionSettings);
    }

    /// <summary>
    /// Calls to this method are flagged with the given message, which points callers to
    /// CreateTransactionsService.
    /// </summary>
    [Obsolete("Use the transaction service.")]
    public IBankStatementService CreateBankStatementService()
    {
        return new BankStatementService(HttpClient!, ConnectionSettings);
    }
}
