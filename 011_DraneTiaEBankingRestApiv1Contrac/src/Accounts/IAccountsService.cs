using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Accounts;

/// <summary>
/// Lists the accounts a license can use. A 400 is refined by cause, including
/// RepresentativeSigningPermissionsError when signing rights are missing.
/// </summary>
public interface IAccountsService
{
    /// <summary>
    /// Retrieves an enumeration of bank accounts that contains information (such as a bank account number)
    /// about all the bank accounts to which the licensed contains access
    /// </summary>
    /// <param name="license">The license key that identifies the subscription</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '403 Forbidden' then the error number will be 'Forbidden'.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// If status code is '400 Bad Request' then the error number will be set based on what the exception provides:
    /// - When the request resulted in a validation error then error number will be 'BankOrderValidationError'
    /// - When PEPSanctions where detected the error number will be 'PepOrSanctionFoundError'
    /// - When the bank order is expired the error number will be 'ExpiredRequest'
    /// - When the request is refused based on the representative signing permissions the error number
    /// will be 'RepresentativeSigningPermissionsError'
    /// - In other cases the error number will be 'InvalidRequest'.
    /// If status code is '500 Internal Server Error' then there has been an
    /// unexpected error while processing the request. This could be due to transient network/service issues,
    /// such as timeouts or temporary unavailability of critical services like the database, in which case the error number will be 'InternalServerError'.
    /// In these or other exceptions the error number will be 'Unknown'.
    /// </exception>
    Task<IEnumerable<BankAccountOptions>> GetAccounts(string license, CancellationToken cancellationToken = default);
}
