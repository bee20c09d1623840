using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

/// <summary>
/// License and shared-installation synchronisation. Call Begin to get a lock id, then Update once
/// with the full set, then End. Updates sent in parallel under one lock leave inconsistent data
/// until the next full update. A license changed since Begin is neither updated nor deleted.
/// </summary>
public interface IBackOfficeService
{
    /// <summary>
    /// Begin a 'synchronisation' of eBanking licenses by creating a locking entity in which timestamped statements are used to
    /// protect direct debitor data against unintended changes.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <returns>
    /// The update identifier that in subsequent calls to the API are used to identify the locking entity
    /// </returns>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    Task<Guid> BeginUpdateLicenses(CancellationToken cancellationToken = default);

    /// <summary>
    /// End a 'synchronisation' of eBanking licenses by deleting the locking entity created earlier using the Begin() method that protects direct debitor data against
    /// unintended changes.
    /// </summary>
    /// <param name="licensesUpdateId">An id that identifies the lock to be ended</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    Task EndUpdateLicenses(Guid licensesUpdateId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates eBanking licenses as part of a 'synchronisation' bound to a locking entity created when using the Begin() method.
    /// Using a lock ensures that the eBanking cannot update or delete an eBanking license (including license and direct debitor data) that has been updated since the lock was acquired.
    /// </summary>
    /// <param name="updateLicensesRequest">The update licenses request</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    /// <remarks>
    /// When multiple PUT update requests are executed in parallel during an update license session it will lead to data inconsistency that will be overwritten by a new call to the UpdateLicenses method, which updates the entire data set.
    /// </remarks>
    Task UpdateLicenses(UpdateLicensesRequest updateLicensesRequest, CancellationToken cancellationToken = default);

    /// <summary>
    /// Get all bank account registrations
    /// </summary>
    /// <param name="startAfterKey">An optional bank account number to start after</param>
    /// <param name="blockSize">The maximum number of results to return</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// If status code is '500 Internal Server Error' then there has been an
    /// unexpected error while processing the request. This could be due to transient network/service issues,
    /// such as timeouts or temporary unavailability of critical services like the database, in which case the error number will be 'InternalServerError'.
    /// </exception>
    Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey, int blockSize, CancellationToken cancellationToken = default);

    /// <summary>
    /// Get the details for a bank account number
    /// </summary>
    /// <param name="bankAccountNumber">The bank account number for which the details should be returned</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    Task<IEnumerable<BankAccountDetailsDto>> GetBankAccountDetails(string bankAccountNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Begin a 'synchronisation' of shared installations by creating a locking entity,
    /// which is used to keep access to shared installations during the synchronization.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <returns>
    /// The update identifier that in subsequent calls to the API are used to identify the locking entity
    /// </returns>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    Task<Guid> BeginUpdateSharedInstallations(CancellationToken cancellationToken = default);

    /// <summary>
    /// End a 'synchronisation' of shared installations by deleting the locking entity created earlier using the Begin() method.
    /// </summary>
    /// <param name="updateId">An id that identifies the lock to be ended</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    Task EndUpdateSharedInstallations(Guid updateId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates shared licenses installations as part of a 'synchronisation' bound to a locking entity created when using the Begin() method.
    /// Using a lock ensures that the eBanking cannot update or delete a shared installation that has been updated since the lock was acquired.
    /// </summary>
    /// <param name="updateSharedInstallationRequest">The update shared installations request</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    /// <remarks>
    /// When multiple PUT update requests are executed in parallel during an update shared installations session it will lead to data inconsistency that will be overwritten by a new call to the UpdateSharedInstallations method, which updates the entire data set.
    /// </remarks>
    Task UpdateSharedInstallations(UpdateSharedInstallationRequest updateSharedInstallationRequest, CancellationToken cancellationToken = default);
    /// <summary>
    /// Get summary details for the most recent bank statements
    /// </summary>
    /// <param name="bankAccountNumber">The 16 digit account number without spaces of the bank account</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// </exception>
    Task<BankStatementSummary> GetMostRecentBankStatementSummary(string bankAccountNumber, CancellationToken cancellationToken = default);
}
