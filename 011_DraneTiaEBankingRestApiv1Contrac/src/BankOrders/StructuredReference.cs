/*
 * A payment reference string together with the kind of reference it is.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BankOrders;

public class StructuredReference
{
    public ReferenceType ReferenceType { get; set; }

    public string Reference { get; set; }
}
