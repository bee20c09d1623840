/*
 * One direct debit batch with its id, processing date, category purpose and lines; the constructor
 * starts with an empty line list.
 */
using System;
using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class DirectDebitBatch
{
    public DirectDebitBatch()
    {
        this.Lines = new List<DirectDebitLine>();
    }

    public string BatchId { get; set; }

    public DateTime ProcessingDate { get; set; }

    public string CategoryPurpose { get; set; }

    public IList<DirectDebitLine> Lines { get; set; }
}
