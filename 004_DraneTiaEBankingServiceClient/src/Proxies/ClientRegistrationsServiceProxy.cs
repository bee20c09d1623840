/*
 * Forwards the registrations calls straight to the 2019/05 contract in WebService with no
 * marshalling, because the client interface already uses the contract DTOs.
 */
using System;
using System.Collections.Generic;
using ContractsRegistrations = DraneTia.EBanking.WebServices.Contracts_2019_05.Registrations;
using DraneTia.EBanking.WebServices.Contracts_2019_05.Registrations;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class ClientRegistrationsServiceProxy : ServiceProxyBase<ContractsRegistrations.IClientRegistrationsService>, IClientRegistrationsService
    {
        #region Implementation of IClientRegistrationsService

        /// <summary>
        /// startAfterKey is passed to the service unchanged as the paging key.
        /// </summary>
        public IEnumerable<RegistrationDto> GetRegistrations(string licenseCode, Guid startAfterKey)
        {
            return WebService.GetRegistrations(licenseCode, startAfterKey);
        }

        public IEnumerable<BankAccountRegistrationDto> GetBankAccountsOfRegistration(string licenseCode, Guid registrationId)
        {
            return WebService.GetBankAccountsOfRegistration(licenseCode, registrationId);
        }

        public void BlockRegistration(string license, Guid registrationId)
        {
             // Nothing is returned; the caller learns of a failure only through an exception from
             // the service call.
             WebService.BlockRegistration(license, registrationId);
        }

        #endregion
    }
}
