using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankStatements;

/// <summary>
/// Finds statement ids by entry date, then fetches each one. For an unknown id GetBankStatement
/// returns a statement whose Lines is null, not an error.
/// </summary>
public interface IBankStatementService
{
    /// <summary>
    /// Retrieve a list of account statement identifiers of a bank account, in a specific date range.
    /// </summary>
    /// <param name="accountNumber">The account number for which the statement ids should be returned</param>
    /// <param name="license">The license key that identifies the subscription</param>
    /// <param name="fromDate">The date from which the identifiers should be retrieved, as given by entryDate field.</param>
    /// <param name="toDate">The date until which the identifiers should be retrieved, as given by entryDate field.</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '403 Forbidden' then the error number will be 'Forbidden'.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// If status code is '400 Bad Request' then the error number will be 'InvalidRequest'.
    /// If status code is '500 Internal Server Error' then there has been an
    /// unexpected error while processing the request. This could be due to transient network/service issues,
    /// such as timeouts or temporary unavailability of critical services like the database, in which case the error number will be 'InternalServerError'.
    /// In these or other exceptions the error number will be 'Unknown'.
    /// </exception>
    Task<IEnumerable<BankStatementIdentifier>> GetStatementIds(string accountNumber, string license, DateTime fromDate, DateTime toDate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieve an account statement, as specified by the bank statement id.
    /// </summary>
    /// <param name="license">The license key that identifies the subscription</param>
    /// <param name="identifier">Information about the account statement to fetch</param>
    /// <param name="cancellationToken">Cancellation token to be used to cancel a long running action.</param>
    /// <exception cref="ServerErrorException">
    /// An exception that contains at least the status code and optionally an error number and message.
    /// If status code is '403 Forbidden' then the error number will be 'Forbidden'.
    /// If status code is '401 Unauthorized' then the error number will be 'Unauthorized'.
    /// If status code is '400 Bad Request' then the error number will be 'InvalidRequest'.
    /// If status code is '500 Internal Server Error' then there has been an
    /// unexpected error while processing the request. This could be due to transient network/service issues,
    /// such as timeouts or temporary unavailability of critical services like the database, in which case the error number will be 'InternalServerError'.
    /// If a specific identifier is not found a BankStatement instance with the Lines properties set to null will be returned.
    /// In these or other exceptions the error number will be 'Unknown'.
    /// </exception>
    Task<BankStatement> GetBankStatement(string license, BankStatementIdentifier identifier, CancellationToken cancellationToken = default);
}
