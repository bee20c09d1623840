namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

/// <summary>
/// Two paging styles coexist here. Bank account registrations continue after a logical timestamp
/// passed as a string, while PSD2 registrations continue after the identifier of the last
/// registration, and that key may be null.
/// </summary>
public interface ILicensesSyncService
{
    /// <summary>
    /// Returns the details of the license
    /// </summary>
    /// <param name="license"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<ExternalLicenseDetails> GetLicense(string license, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds or updates a license with its configuration
    /// </summary>
    /// <param name="license"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task AddOrUpdateLicense(ExternalLicense license, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a license
    /// </summary>
    /// <param name="license"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task DeleteLicense(string license, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the list of bank account registrations that have changed after a certain time.
    /// </summary>
    /// <param name="startAfterKey">The logical timestamp to get the registrations after</param>
    /// <param name="blockSize">The maximum number of registrations to retrieve</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<DraneTia.EBanking.RestApi.v1.Contracts.BackOffice.BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey,
        int blockSize, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the list of bank account registrations of a license that have changed after a certain time.
    /// </summary>
    /// <param name="license">The license to get the registrations from</param>
    /// <param name="startAfterKey">The logical timestamp to get the registrations after</param>
    /// <param name="blockSize">The maximum number of registrations to retrieve</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<DraneTia.EBanking.RestApi.v1.Contracts.BackOffice.BankAccountRegistrationDto>> GetBankAccountRegistrations(string license, string startAfterKey,
        int blockSize, CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetches a page of PSD2 registrations, optionally restricted to a single license
    /// </summary>
    /// <param name="startAfterKey">The identifier of the last registration of the previous page</param>
    /// <param name="blockSize">The maximum number of registrations to fetch</param>
    /// <param name="license">The license to restrict the results to, or null</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<Psd2RegistrationDto>> GetPsd2Registrations(string? startAfterKey,
        int blockSize, string? license = null, CancellationToken cancellationToken = default);
}
