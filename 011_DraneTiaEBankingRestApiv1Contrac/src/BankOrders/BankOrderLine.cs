/*
 * One payment or collection line: amount, currency, counterparty account, name and address, and
 * payment references.
 */
using System;

using Address = DraneTia.EBanking.Core.BankOrders.Address;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class BankOrderLine
{
    /// <summary>
    /// Starts with an empty counterparty address, so a newly constructed line has a non-null
    /// address.
    /// </summary>
    public BankOrderLine()
    {
        this.CounterpartyAddress = new Address();
    }

    public decimal Amount { get; set; }

    public string CurrencyCode { get; set; }

    public string AccountNumber { get; set; }

    public string BicCode { get; set; }

    public string PaymentReference { get; set; }

    public string InstructionReference { get; set; }

    public StructuredReference StructuredReference { get; set; }

    public string MutationDescription { get; set; }

    public string CounterpartyName { get; set; }

    public Address CounterpartyAddress { get; set; }

    /// <summary>
    /// Obsolete; the batch types in this namespace carry their own ProcessingDate, which replaces
    /// this one.
    /// </summary>
    [Obsolete("Use the processing date on the batch intead.")]
    public DateTime ProcessingDate { get; set; }
}
