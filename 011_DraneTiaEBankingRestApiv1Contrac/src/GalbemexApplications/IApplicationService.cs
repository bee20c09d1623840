namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

/// <summary>
/// Settings are changed through an array of patch rows applied in one call rather than by replacing
/// the whole application details.
/// </summary>
public interface IApplicationService
{
    /// <summary>
    /// Returns the application details
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<ApplicationDetails> GetApplicationDetails(CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates the application settings
    /// </summary>
    /// <param name="applicationUpdates">The collection of update rows to apply</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task PatchApplication(PatchUpdateRow[] applicationUpdates, CancellationToken cancellationToken = default);
}
