using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

/// <summary>
/// Base for submitted payment and direct-debit batches.
/// </summary>
public class BankOrder
{
    public BankOrderType BankOrderType { get; set; }


    /// <summary>
    /// Ignored in favour of each batch's ProcessingDate.
    /// </summary>
    [Obsolete("Use the processing date of the batch instead.")]
    public DateTime ProcessingDate { get; set; }

    public string BankOrderIdentifier { get; set; }

    /// <summary>
    /// The batch description.
    /// This contains the complete description.
    /// When batch contains only transfers the description is used as batch description and will be shown on bank statements.
    /// </summary>
    public string FixedBatchDescription { get; set; }

    /// <summary>
    /// Return just total batch amount on bank statement instead of totals per transaction.
    /// This will return one transaction record per batch recognizable by the Description field
    /// that cotains the FixedBatchDescription (see above) property.
    /// </summary>
    public bool ReturnOnlyTotalBatchAmountOnStatement { get; set; }
}
