/*
 * Kinds of payment reference; Unknown is zero, the default when unset.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public enum ReferenceType
{
    Unknown,

    StructuredCommunicationReference
}
