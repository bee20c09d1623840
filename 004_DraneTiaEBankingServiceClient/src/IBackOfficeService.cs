/*
 * Client-side contract for back-office operations, expressed in core DTOs rather than wire
 * contracts. License and shared-installation updates run in three steps: a Begin call returns a
 * Guid, the Update call takes that Guid with a key-to-DTO map, and the End call takes it again.
 * Registrations are read in blocks after an account-number key.
 */
using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core.BackOffice;
using BankStatements = DraneTia.EBanking.Core.BankStatements;

namespace DraneTia.EBanking.ServiceClient
{
    public interface IBackOfficeService : IDisposable
    {
        Guid BeginUpdateLicenses();

        void EndUpdateLicenses(Guid licensesUpdateId);

        void UpdateLicenses(IDictionary<string, LicenseDto> licenses, Guid licensesUpdateId);

        Guid BeginUpdateSharedInstallations();

        void EndUpdateSharedInstallations(Guid updateId);

        void UpdateSharedInstallations(IDictionary<string, SharedInstallationDto> sharedInstallations, Guid updateId);

        IEnumerable<BankAccountRegistrationDto> GetBankAccountRegistrations(Core.BankAccountNumber startAfterKey, int blockSize);

        IEnumerable<BankAccountDetailsDto> GetBankAccountDetails(string bankAccountNumber);

        BankStatements.BankStatementSummary GetMostRecentBankStatementSummary(string bankAccountNumber);
    }
}
