/*
 * Describes one bank account by number and which operations the caller may perform on it:
 * retrieving transactions, submitting payments or submitting direct debits.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.Accounts;

public class BankAccountOptions
{
    public string AccountNumber { get; set; }

    public bool CanRetrieveTransactions { get; set; }
    
    public bool CanSubmitPayments { get; set; }

    public bool CanSubmitDirectDebit { get; set; }
}
