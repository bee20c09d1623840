/*
 * Implements the client back-office interface over the 2019/05 back-office contract held in
 * WebService. Begin and End calls pass straight through. The update calls convert each core DTO in
 * the map to its contract DTO with DataContractMarshaller and then make a single service call, and
 * the read calls convert contract results back to core types. Account numbers travel to the
 * service as strings.
 */
using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.BankStatements;
using DraneTia.EBanking.WebServices.Contracts;
using CoreBackOffice = DraneTia.EBanking.Core.BackOffice;
using ContractsBackOffice = DraneTia.EBanking.WebServices.Contracts_2019_05.BackOffice;
namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class BackOfficeServiceProxy : ServiceProxyBase<ContractsBackOffice.IBackOfficeService>, IBackOfficeService
    {
        #region Implementation of IBackOfficeService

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
            // A null map is rejected before any service call is made; an empty map is still sent,
            // as an empty contract map.
            if (licenses == null)
                throw new ArgumentNullException(nameof(licenses));

            // Keys are copied unchanged, so each license key sent names the same entry as in the
            // caller's map; only the values are converted.
            var contracts = new Dictionary<string, ContractsBackOffice.LicenseDto>();
            foreach (var key in licenses.Keys)
            {
                ContractsBackOffice.LicenseDto licenseDto;

                DataContractMarshaller.ImplementationToContract(licenses[key], out licenseDto);

                contracts.Add(key, licenseDto);
            }

            WebService.UpdateLicenses(contracts, licensesUpdateId);
        }

        public Guid BeginUpdateSharedInstallations()
        {
            return WebService.BeginUpdateSharedInstallations();
        }

        public void EndUpdateSharedInstallations(Guid updateId)
        {
            WebService.EndUpdateSharedInstallations(updateId);
        }

        public void UpdateSharedInstallations(IDictionary<string, CoreBackOffice.SharedInstallationDto> sharedInstallations, Guid updateId)
        {
            if (sharedInstallations == null)
                throw new ArgumentNullException(nameof(sharedInstallations));

            // Same conversion as in UpdateLicenses, with shared-installation DTOs in place of
            // licenses.
            var contracts = new Dictionary<string, ContractsBackOffice.SharedInstallationDto>();
            foreach (var key in sharedInstallations.Keys)
            {
                ContractsBackOffice.SharedInstallationDto sharedInstallationDto;

                DataContractMarshaller.ImplementationToContract(sharedInstallations[key], out sharedInstallationDto);

                contracts.Add(key, sharedInstallationDto);
            }

            WebService.UpdateSharedInstallations(contracts, updateId);
        }

        public IEnumerable<CoreBackOffice.BankAccountRegistrationDto> GetBankAccountRegistrations(BankAccountNumber startAfterKey, int blockSize)
        {
            // The start key is sent in its string form, and the returned block of contract results
            // is converted into core registrations.
            return DataContractMarshaller.ContractToImplementationList<CoreBackOffice.BankAccountRegistrationDto>(
                WebService.GetBankAccountRegistrations((string)startAfterKey, blockSize));
        }

        public IEnumerable<CoreBackOffice.BankAccountDetailsDto> GetBankAccountDetails(string bankAccountNumber)
        {
            return DataContractMarshaller.ContractToImplementationList<CoreBackOffice.BankAccountDetailsDto>(
                WebService.GetBankAccountDetails(bankAccountNumber));
        }

        public BankStatementSummary GetMostRecentBankStatementSummary(string bankAccountNumber)
        {
            BankStatementSummary value;
            // The string passes through BankAccountNumber and back to string before it is sent,
            // unlike GetBankAccountDetails, which sends the caller's string as given.
            DataContractMarshaller.ContractToImplementation(
                WebService.GetMostRecentBankStatementSummary((string)(BankAccountNumber)bankAccountNumber), out value);

            return value;
        }

        #endregion
    }
}
