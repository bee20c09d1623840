namespace DraneTia.EBanking.RestApi.v1.Contracts.Reports;

/// <summary>
/// Paging continues from the last account number of the previous page, which may be null. Active or
/// removed status depends on the reference date passed, not on the time of the call.
/// </summary>
public interface IReportService
{
    /// <summary>
    /// Returns the paginated list of bank accounts that were ever added in the license, along with their current status
    /// (active or removed)
    /// </summary>
    /// <param name="license"></param>
    /// <param name="referenceDate">The date against which IsActive is evaluated</param>
    /// <param name="startAfterKey">The last accountNumber of the previous page</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<ActiveBankAccountsReportElement>> GetActiveBankAccounts(
        string license, DateTime referenceDate, string? startAfterKey, CancellationToken cancellationToken = default);
}
