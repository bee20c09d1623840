/*
 * Position of a debit within a mandate's series; Once is the default.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public enum DirectDebitSequence
{
    Once,

    FirstInSequence,

    ContinuingSequence,

    LastInSequence
}
