/*
 * Request for SubmitBatchedDirectDebit: the license, the creditor account holder and the batched
 * direct debit.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class BatchedDirectDebitRequest
{
    public string License { get; set; }

    public DirectDebitAccountholder Accountholder { get; set; }

    public BatchedDirectDebit BatchedDirectDebit { get; set; }
}
