/*
 * Holds a counterparty's postal address as five free-text strings with no checks on length or
 * format. The DataContract and DataMember attributes include every property in data-contract
 * serialization.
 */
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    /// <summary>
    /// BankOrderLine's constructor creates an empty Address, so a new order line has a non-null
    /// address whose fields all start as null.
    /// </summary>
    [DataContract]
    public sealed class Address
    {
        [DataMember]
        public string StreetAddress
        {
            get;
            set;
        }


        [DataMember]
        public string PostalCode
        {
            get;
            set;
        }


        [DataMember]
        public string City
        {
            get;
            set;
        }


        [DataMember]
        public string IsoCountryCode
        {
            get;
            set;
        }


        [DataMember]
        public string BuildingNumber
        {
            get;
            set;
        }
    }
}
