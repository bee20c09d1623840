/*
 * Mandate data for a direct debit line: the mandate id, its position in the sequence and the
 * authorization date.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class DirectDebitLineContract
{
    public string MandateId { get; set; }

    public DirectDebitSequence Sequence { get; set; }

    public DateTime DateOfAuthorization { get; set; }
}
