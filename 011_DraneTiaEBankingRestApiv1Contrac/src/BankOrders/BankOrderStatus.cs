/*
 * States of a bank order batch; Undefined is zero, the default when unset.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public enum BankOrderStatus
{
    Undefined,
    Received,
    Submitted,
    Confirmed,
    Rejected,
    Authorized,
    Deleted,
    ConversionFailed,
    SendToBankFailed
}
