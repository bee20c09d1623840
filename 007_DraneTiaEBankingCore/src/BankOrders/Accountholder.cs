using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    /// <summary>
    /// The party whose account a bank order is taken from; the address is created here so it is
    /// never null after construction.
    /// </summary>
    [DataContract]
    [ComVisible(true)]
    public class Accountholder
    {
        public Accountholder()
        {
            Address = new Address();
        }


        [DataMember]
        public string Name
        {
            get;
            set;
        }


        [DataMember]
        public BankAccountNumber BankAccountNumber
        {
            get;
            set;
        }


        [DataMember]
        public string Currency
        {
            get;
            set;
        }


        [DataMember]
        public string BicCode
        {
            get;
            set;
        }


        [DataMember]
        public Address Address
        {
            get;
            set;
        }
    }
}
