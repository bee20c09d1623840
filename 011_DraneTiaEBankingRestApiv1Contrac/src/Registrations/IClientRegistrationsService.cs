using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Registrations;

/// <summary>
/// Registrations are paged by key rather than by offset: each call passes the identifier of the
/// last registration already loaded. The license code is nullable here, while the bank-account
/// lookup requires one.
/// </summary>
public interface IClientRegistrationsService
{
    /// <summary>
    /// Returns the paginated list of registrations of a license
    /// </summary>
    /// <param name="licenseCode"></param>
    /// <param name="startAfterKey">Identifier of the last registration loaded</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<RegistrationDto>> GetRegistrations(string? licenseCode, Guid startAfterKey, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the list of bank accounts linked to a registration
    /// </summary>
    /// <param name="licenseCode"></param>
    /// <param name="registrationId">The unique identifier of the registration used to fetch the list</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountsOfRegistration(string licenseCode, Guid registrationId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Blocks a registration for a reason, if exists, and communicates the block to Galbemex.
    /// </summary>
    /// <param name="blockClientRequest"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task BlockRegistration(BlockClientRequest blockClientRequest, CancellationToken cancellationToken = default);
}
