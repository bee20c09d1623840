using DraneTia.EBanking.RestApi.v1.Contracts.Accounts;
using DraneTia.EBanking.RestApi.v1.Contracts.Transactions;

namespace DraneTia.EBanking.ServiceClient;

/// <summary>
/// The accounts and transactions of the REST API, served by one client.
/// </summary>
public interface ITransactionsApiService : IAccountsService, ITransactionsService
{
    /// <summary>
    /// The numbers of the license's accounts whose transactions can be retrieved.
    /// </summary>
    Task<IEnumerable<string>> GetBankAccountNumbers(string license, CancellationToken cancellationToken = default);
}
