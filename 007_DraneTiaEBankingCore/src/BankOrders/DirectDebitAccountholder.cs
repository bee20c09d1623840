/*
 * Extends Accountholder with a creditor identifier string, exposed to data-contract serialization
 * and to COM.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class DirectDebitAccountholder : Accountholder
    {
        [DataMember]
        public string CreditorId
        {
            get;
            set;
        }
    }
}
