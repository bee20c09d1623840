/*
 * Registrations contract that hands back the 2019/05 wire DTOs directly instead of core types;
 * registrations are read after a Guid key, and one registration's accounts can be listed or the
 * registration blocked.
 */
using System;
using System.Collections.Generic;
using ContractsRegistrations = DraneTia.EBanking.WebServices.Contracts_2019_05.Registrations;

namespace DraneTia.EBanking.ServiceClient
{
    public interface IClientRegistrationsService : IDisposable
    {
        IEnumerable<ContractsRegistrations.RegistrationDto> GetRegistrations(string licenseCode, Guid startAfterKey);

        IEnumerable<ContractsRegistrations.BankAccountRegistrationDto> GetBankAccountsOfRegistration(string licenseCode, Guid registrationId);

        void BlockRegistration(string license, Guid registrationId);
    }
}
