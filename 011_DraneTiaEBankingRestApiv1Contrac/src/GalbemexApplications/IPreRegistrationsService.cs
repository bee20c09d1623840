using DraneTia.EBanking.RestApi.v1.Contracts.Registrations;

namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

/// <summary>
/// The created pre-registration is returned so the caller can read values produced by the service
/// rather than only the data it sent.
/// </summary>
public interface IPreRegistrationsService
{
    /// <summary>
    /// Creates a pre-registration for a license
    /// </summary>
    /// <param name="preRegistration"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<PreRegistration> CreatePreregistration(PreRegistrationData preRegistration, CancellationToken cancellationToken = default);
}
