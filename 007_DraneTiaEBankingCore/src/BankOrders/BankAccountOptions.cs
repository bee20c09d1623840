/*
 * Records which operations are enabled for one bank account: retrieving transactions, submitting
 * payments and submitting direct debits. Every flag starts as false, and the class carries no
 * serialization attributes.
 */
namespace DraneTia.EBanking.Core.BankOrders
{
    public class BankAccountOptions
    {
        public BankAccountNumber AccountNumber
        {
            get;
            set;
        }


        public bool CanRetrieveTransactions
        {
            get;
            set;
        }


        public bool CanSubmitPayments
        {
            get;
            set;
        }


        public bool CanSubmitDirectDebit
        {
            get;
            set;
        }
    }
}
