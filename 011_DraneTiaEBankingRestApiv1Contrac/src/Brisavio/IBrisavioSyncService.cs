using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Brisavio
{
    /// <summary>
    /// Manages single licenses and their registrations. Registration listing is paged by account
    /// number, with at most blockSize rows after startAfterKey, either for all licenses or for one.
    /// GetLicense returns 404 with InvalidRequest when the license is not found. Activation sends
    /// only the key.
    /// </summary>
    public interface IBrisavioSyncService
    {
        /// <summary>
        /// Get license information
        /// </summary>
        /// <param name="license">The license key for which information should be returned</param>
        /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
        /// <exception cref="ServerErrorException">
        /// An exception that contains at least the status code and optionally an error number and message.
        /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
        /// If status code is '404 Not Found' then the error number will be 'InvalidRequest'.
        /// </exception>
        Task<LicenseDto> GetLicense(string license, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add or Update license information
        /// </summary>
        /// <param name="license">The information of the license to be added or updated</param>
        /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
        /// <exception cref="ServerErrorException">
        /// An exception that contains at least the status code and optionally an error number and message.
        /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
        /// </exception>
        Task AddOrUpdateLicense(LicenseDto license, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete License information
        /// </summary>
        /// <param name="license">The license key which information should be deleted</param>
        /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
        /// <exception cref="ServerErrorException">
        /// An exception that contains at least the status code and optionally an error number and message.
        /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
        /// </exception>
        Task DeleteLicense(string license, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get all bank account registrations
        /// </summary>
        /// <param name="startAfterKey">An optional bank account number to start after</param>
        /// <param name="blockSize">The maximum number of results to return</param>
        /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
        /// <exception cref="ServerErrorException">
        /// An exception that contains at least the status code and optionally an error number and message.
        /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
        /// </exception>
        Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey, int blockSize, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get all bank account registrations for a license
        /// </summary>
        /// <param name="license">The license for which to get bank account registrations</param>
        /// <param name="startAfterKey">An optional bank account number to start after</param>
        /// <param name="blockSize">The maximum number of results to return</param>
        /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
        /// <exception cref="ServerErrorException">
        /// An exception that contains at least the status code and optionally an error number and message.
        /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
        /// </exception>
        Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string license, string startAfterKey, int blockSize, CancellationToken cancellationToken = default);

        /// <summary>
        /// Activate the provided license
        /// </summary>
        /// <param name="brisavioLicenseActivationRequest">The Brisavio activation request</param>
        /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
        /// <exception cref="ServerErrorException">
        /// An exception that contains at least the status code and optionally an error number and message.
        /// If status code is '403 Forbidden' then the error number will be 'Forbidden'.
        /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
        /// If status code is '400 Bad Request' then the error number will be set based on what the exception provides:
        /// - When the request resulted in a validation error then error number will be 'BankOrderValidationError'
        /// - When PEPSanctions where detected the error number will be 'PepOrSanctionFoundError'
        /// - When the bank order is expired the error number will be 'ExpiredRequest'
        /// - In other cases the error number will be 'InvalidRequest'.
        /// If status code is '500 Internal Server Error' then there has been an
        /// unexpected error while processing the request. This could be due to transient network/service issues,
        /// such as timeouts or temporary unavailability of critical services like the database, in which case the error number will be 'InternalServerError'.
        /// In these or other exceptions the error number will be 'Unknown'.
        /// </exception>
        Task<LicenseActivationResult> ActivateLicense(BrisavioLicenseActivationRequest brisavioLicenseActivationRequest, CancellationToken cancellationToken = default);
    }
}
