/*
 * Implements the bank-order interface over the 2019/05 bank-order contract. Each submit method
 * converts the account holder and the order to their contract types with DataContractMarshaller,
 * then makes one service call with the license. Payment orders are paired with Accountholder and
 * direct debits with DirectDebitAccountholder. The status and options methods convert the service
 * results back into core types before returning them.
 */
using System.Collections.Generic;
using DraneTia.EBanking.WebServices.Contracts;
using ContractsBankOrders = DraneTia.EBanking.WebServices.Contracts_2019_05.BankOrders;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class BankOrderServiceProxy : ServiceProxyBase<ContractsBankOrders.IBankOrderService>, IBankOrderService
    {
        #region Implementation of IBankOrderService

        public void SubmitPaymentOrder(string license, Core.BankOrders.Accountholder accountholder, Core.BankOrders.PaymentOrder paymentOrder)
        {
            ContractsBankOrders.Accountholder contractAccountholder;
            // The holder is converted before the order; if either conversion throws, nothing is
            // submitted.
            DataContractMarshaller.ImplementationToContract(accountholder, out contractAccountholder);

            ContractsBankOrders.PaymentOrder contractPaymentOrder;
            DataContractMarshaller.ImplementationToContract(paymentOrder, out contractPaymentOrder);

            // The license travels as given; only the holder and the order are converted.
            WebService.SubmitPaymentOrder(license, contractAccountholder, contractPaymentOrder);
        }

        public void SubmitDirectDebit(string license, Core.BankOrders.DirectDebitAccountholder accountholder, Core.BankOrders.DirectDebit directDebit)
        {
            // Direct debits use the direct-debit holder type, which converts to its own contract
            // type.
            ContractsBankOrders.DirectDebitAccountholder contractAccountholder;
            DataContractMarshaller.ImplementationToContract(accountholder, out contractAccountholder);

            ContractsBankOrders.DirectDebit contractDirectDebit;
            DataContractMarshaller.ImplementationToContract(directDebit, out contractDirectDebit);

            WebService.SubmitDirectDebit(license, contractAccountholder, contractDirectDebit);
        }

        public void SubmitBatchedPaymentOrder(string license, Core.BankOrders.Accountholder accountholder, Core.BankOrders.BatchedPaymentOrder batchedPaymentOrder)
        {
            // A batched payment order reuses the plain Accountholder; only the order type differs
            // from SubmitPaymentOrder.
            ContractsBankOrders.Accountholder contractAccountholder;
            DataContractMarshaller.ImplementationToContract(accountholder, out contractAccountholder);

            ContractsBankOrders.BatchedPaymentOrder contractPaymentOrder;
            DataContractMarshaller.ImplementationToContract(batchedPaymentOrder, out contractPaymentOrder);

            WebService.SubmitBatchedPaymentOrder(license, contractAccountholder, contractPaymentOrder);
        }

        public void SubmitBatchedDirectDebit(string license, Core.BankOrders.DirectDebitAccountholder accountholder, Core.BankOrders.BatchedDirectDebit batchedDirectDebit)
        {
            // Mirrors SubmitDirectDebit, using the batched direct-debit contract type.
            ContractsBankOrders.DirectDebitAccountholder contractAccountholder;
            DataContractMarshaller.ImplementationToContract(accountholder, out contractAccountholder);

            ContractsBankOrders.BatchedDirectDebit contractDirectDebit;
            DataContractMarshaller.ImplementationToContract(batchedDirectDebit, out contractDirectDebit);

            WebService.SubmitBatchedDirectDebit(license, contractAccountholder, contractDirectDebit);
        }

        public Core.BankOrders.BankOrderStatus GetBankOrderStatus(string license, string bankOrderIdentifier)
        {
            // The default value is overwritten whenever the marshaller returns, because it must
            // assign its out argument.
            Core.BankOrders.BankOrderStatus bankOrderStatus = default(Core.BankOrders.BankOrderStatus);
            DataContractMarshaller.ContractToImplementation(WebService.GetBankOrderStatus(license, bankOrderIdentifier), out bankOrderStatus);
            return bankOrderStatus;
        }

        public Core.BankOrders.BankOrderStatus GetBankOrderBatchStatus(string license, string batchIdentifier)
        {
            Core.BankOrders.BankOrderStatus batchStatus = default(Core.BankOrders.BankOrderStatus);
            // Batch status comes back as the same BankOrderStatus type as a single order's status,
            // looked up by batch identifier instead.
            DataContractMarshaller.ContractToImplementation(WebService.GetBankOrderBatchStatus(license, batchIdentifier), out batchStatus);
            return batchStatus;
        }

        public IList<Core.BankOrders.BankAccountOptions> GetAvailableAccountOptions(string license)
        {
            // The service's option list is converted into a list of core BankAccountOptions.
            return DataContractMarshaller.ContractToImplementationList<Core.BankOrders.BankAccountOptions>(
                WebService.GetAvailableAccountOptions(license));
        }
        #endregion
    }
}
