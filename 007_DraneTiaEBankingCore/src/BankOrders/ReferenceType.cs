/*
 * Data-contract reference kinds for bank orders; Unknown is the zero default.
 */
using System.Runtime.Serialization;

namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    public enum ReferenceType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        StructuredCommunicationReference
    }
}
