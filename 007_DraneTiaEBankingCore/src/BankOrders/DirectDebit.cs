/*
 * Unbatched direct-debit order: one scheme and one flat list of lines, which share the order-level
 * fields inherited from BankOrder.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class DirectDebit : BankOrder
    {
        public DirectDebit()
        {
            // Starts with an empty list, so lines can be added right away without a null check.
            Lines = new List<DirectDebitLine>();
        }

        
        [DataMember]
        public DirectDebitScheme Scheme
        {
            get;
            set;
        }


        [DataMember]
        public IList<DirectDebitLine> Lines
        {
            get;
            set;
        }
    }
}
