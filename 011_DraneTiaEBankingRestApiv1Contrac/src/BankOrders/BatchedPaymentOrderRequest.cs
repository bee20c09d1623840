/*
 * Request for SubmitBatchedPaymentOrder: the license, the paying account holder and the batched
 * payment order.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class BatchedPaymentOrderRequest
{
    public string License { get; set; }

    public Accountholder Accountholder { get; set; }

    public BatchedPaymentOrder BatchedPaymentOrder { get; set; }
}
