namespace DraneTia.Infoline.RedirectorClient
{
    using System.Threading.Tasks;
    using DataEntities;

    /// <summary>
    /// Client interact with the infoline services.
    /// </summary>
    public interface IInfolineClient
    {
        /// <summary>
        /// Gets the license and returns it as an instance of <see cref="PagedResultData{T}" /> with a result type of <see cref="ClientUsageLog" />
        /// </summary>
        /// <param name="licenseRequest">The license request</param>
        /// <returns>An awaitable <see cref="Task{T}" /> instance of <see cref="PagedResultData{T}" /></returns>
        Task<PagedResultData<ClientUsageLog>> GetLicense(LicenseRequest licenseRequest);
    }
}
