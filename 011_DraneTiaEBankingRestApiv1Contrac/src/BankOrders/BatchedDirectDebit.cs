/*
 * Direct debit order holding a scheme and a list of batches; the constructor starts with an empty
 * batch list.
 */
using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class BatchedDirectDebit : BankOrder
{
    public BatchedDirectDebit()
    {
        this.Batches = new List<DirectDebitBatch>();
    }

    public DirectDebitScheme Scheme { get; set; }

    public IList<DirectDebitBatch> Batches { get; set; }
}
