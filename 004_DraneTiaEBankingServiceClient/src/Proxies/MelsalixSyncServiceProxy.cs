/*
 * Forwards the license update and registration paging calls of the sync interface to the 2019/05
 * sync contract. It sends licenses as back-office contract LicenseDto values and returns core
 * registrations, so its method bodies match the corresponding ones in BackOfficeServiceProxy.
 */
using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.BackOffice;
using DraneTia.EBanking.WebServices.Contracts;
using CoreBackOffice = DraneTia.EBanking.Core.BackOffice;
using ContractsBackOffice = DraneTia.EBanking.WebServices.Contracts_2019_05.BackOffice;
using ContractsMelsalix = DraneTia.EBanking.WebServices.Contracts_2019_05.Melsalix;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    /// <summary>
    /// Maps the Melsalix sync calls onto the 2019/05 contract, converting core DTOs to contract DTOs
    /// and back.
    /// </summary>
    internal sealed class MelsalixSyncServiceProxy : ServiceProxyBase<ContractsMelsalix.IMelsalixSyncService>, IMelsalixSyncService
    {
        #region Implementation of IMelsalixSyncService

        /// <summary>
        /// The returned Guid names the update that UpdateLicenses and EndUpdateLicenses then take.
        /// </summary>
        public Guid BeginUpdateLicenses()
        {
            return WebService.BeginUpdateLicenses();
        }

        public void EndUpdateLicenses(Guid licensesUpdateId)
        {
            WebService.EndUpdateLicenses(licensesUpdateId);
        }

        public void UpdateLicenses(IDictionary<string, CoreBackOffice.LicenseDto> licenses, Guid licensesUpdateId)
        {
            // A null map throws before any call is made; an empty map is still sent.
            if (licenses == null)
                throw new ArgumentNullException(nameof(licenses));

            // Keys are kept as given, and each license value is converted to its contract form
            // before the single service call.
            var contracts = new Dictionary<string, ContractsBackOffice.LicenseDto>();
            foreach (var key in licenses.Keys)
            {
                ContractsBackOffice.LicenseDto licenseDto;

                DataContractMarshaller.ImplementationToContract(licenses[key], out licenseDto);

                contracts.Add(key, licenseDto);
            }

            WebService.UpdateLicenses(contracts, licensesUpdateId);
        }

        public IEnumerable<BankAccountRegistrationDto> GetBankAccountRegistrations(BankAccountNumber startAfterKey, int blockSize)
        {
            // The start key is sent as a string, and the returned block becomes core
            // BankAccountRegistrationDto values.
            return DataContractMarshaller.ContractToImplementationList<BankAccountRegistrationDto>(
                WebService.GetBankAccountRegistrations((string)startAfterKey, blockSize));
        }
        #endregion
    }
}
