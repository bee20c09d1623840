/*
 * Implements the statement interface over the 2019/05 statement contract, sending account numbers
 * as strings and converting identifiers and statements between core and contract types with
 * DataContractMarshaller.
 */
using System.Collections.Generic;
using DraneTia.EBanking.Core;
using DraneTia.EBanking.Core.BankStatements;
using DraneTia.EBanking.WebServices.Contracts;
using ContractsBankStatements = DraneTia.EBanking.WebServices.Contracts_2019_05.BankStatements;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class BankStatementServiceProxy : ServiceProxyBase<ContractsBankStatements.IBankStatementService>, IBankStatementService
    {
        #region Implementation of IBankStatementService

        public IList<BankStatementIdentifier> GetStatementIds(BankAccountNumber accountNumber, string license, System.DateTime fromDate, System.DateTime toDate)
        {
            // The date range and license pass unchanged; only the account number is turned into a
            // string.
            return DataContractMarshaller.ContractToImplementationList<BankStatementIdentifier>(
                WebService.GetStatementIds((string)accountNumber, license, fromDate, toDate));
        }

        public BankStatement GetBankStatement(string license, BankStatementIdentifier identifier)
        {
            // The identifier makes a round trip: core to contract for the request, and the
            // returned contract statement back to a core BankStatement.
            ContractsBankStatements.BankStatementIdentifier contractIdentifier;

            DataContractMarshaller.ImplementationToContract(identifier, out contractIdentifier);

            BankStatement contractBankStatement;

            DataContractMarshaller.ContractToImplementation(WebService.GetBankStatement(license, contractIdentifier), out contractBankStatement);

            return contractBankStatement;
        }

        public bool IsAccountValid(BankAccountNumber accountNumber, string license)
        {
            // The service's answer is returned as is, with no conversion.
            return WebService.IsAccountValid((string)accountNumber, license);
        }

        public IList<BankAccountNumber> GetBankAccountNumbers(string license)
        {
            // Contract results are converted into core BankAccountNumber values.
            return DataContractMarshaller.ContractToImplementationList<BankAccountNumber>(WebService.GetBankAccountNumbers(license));
        }
        #endregion
    }
}
