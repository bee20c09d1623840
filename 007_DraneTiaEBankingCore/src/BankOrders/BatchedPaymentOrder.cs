/*
 * Payment order split into batches, each PaymentOrderBatch having its own identifier, processing
 * date, category purpose and lines.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class BatchedPaymentOrder : BankOrder
    {
        /// <summary>
        /// Just an initialization. Never used.  Deserializing takes other path.
        /// </summary>
        public BatchedPaymentOrder()
        {
            Batches = new List<PaymentOrderBatch>();
        }


        /// <summary>
        /// Settable, so callers may replace the list that the constructor created with one of their
        /// own.
        /// </summary>
        [DataMember]
        public IList<PaymentOrderBatch> Batches
        {
            get;
            set;
        }
    }
}
