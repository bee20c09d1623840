/*
 * Unbatched payment order holding one flat list of payment lines alongside the shared BankOrder
 * fields.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class PaymentOrder : BankOrder
    {
        public PaymentOrder()
        {
            // Starts with an empty list so Lines is non-null after construction; the setter may
            // still replace it.
            Lines = new List<PaymentOrderLine>();
        }


        /// <summary>
        /// Gets or sets the lines in the order.
        /// </summary>
        [DataMember]
        public IList<PaymentOrderLine> Lines
        {
            get;
            set;
        }
    }
}
