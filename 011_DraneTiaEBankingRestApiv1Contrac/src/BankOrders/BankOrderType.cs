/*
 * Bank order kinds; National is obsolete but remains member zero, the default.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public enum BankOrderType
{
    [Obsolete("This type of bank orders is no longer supported.")]
    National,

    International
}
