using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core.BackOffice;
using CoreBackOffice = DraneTia.EBanking.Core.BackOffice;

namespace DraneTia.EBanking.ServiceClient
{
    /// <summary>
    /// A subset of the back-office license update and registration paging operations, for Melsalix
    /// sync.
    /// </summary>
    public interface IMelsalixSyncService : IDisposable
    {
        Guid BeginUpdateLicenses();

        void EndUpdateLicenses(Guid licensesUpdateId);

        void UpdateLicenses(IDictionary<string, CoreBackOffice.LicenseDto> licenses, Guid licensesUpdateId);

        IEnumerable<BankAccountRegistrationDto> GetBankAccountRegistrations(Core.BankAccountNumber startAfterKey, int blockSize);
    }
}
