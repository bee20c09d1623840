using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

namespace DraneTia.EBanking.ServiceClient;

/// <summary>
/// The accounts, payments and direct debits of the REST API, served by one client.
/// </summary>
public interface IBankOrderService : IAccountsService, IPaymentsService, IDirectDebitsService
{
}
