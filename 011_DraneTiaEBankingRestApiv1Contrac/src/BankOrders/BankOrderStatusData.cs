/*
 * Status of a batch as returned by GetBankOrderBatchStatus, together with a consent URL.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class BankOrderStatusData
{
    public string BatchIdentifier { get; set; }

    public BankOrderStatus Status { get; set; }

    public Uri ConsentUrl { get; set; }
}
