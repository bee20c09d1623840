/*
 * Payment order made of payment batches; the constructor creates an empty list so batches can be
 * added to it directly.
 */
using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class BatchedPaymentOrder : BankOrder
{
    public BatchedPaymentOrder()
    {
        this.Batches = new List<PaymentOrderBatch>();
    }

    public IList<PaymentOrderBatch> Batches { get; set; }
}
