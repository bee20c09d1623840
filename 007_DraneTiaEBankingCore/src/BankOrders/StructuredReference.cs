/*
 * Data-contract pairing of a reference text with its ReferenceType, both serialized.
 */
using System.Runtime.Serialization;

namespace DraneTia.EBanking.Core.BankOrders;

[DataContract]
public class StructuredReference
{
    [DataMember]
    public ReferenceType ReferenceType { get; set; }
    [DataMember]
    public string Reference { get; set; }
}
