/*
 * One batch of a BatchedPaymentOrder, grouping lines that share a batch identifier, processing
 * date and category purpose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    public class PaymentOrderBatch
    {
        /// <summary>
        /// Just an initialization. Never used.  Deserializing takes other path.
        /// </summary>
        public PaymentOrderBatch()
        {
            Lines = new List<PaymentOrderLine>();
        }


        [DataMember]
        public string BatchId
        {
            get;
            set;
        }

        
        /// <summary>
        /// The per-batch processing date that the obsolete BankOrder.ProcessingDate points to. It
        /// reads as DateTime.MinValue when never set.
        /// </summary>
        [DataMember]
        public DateTime ProcessingDate
        {
            get;
            set;
        }


        [DataMember]
        public string CategoryPurpose
        {
            get;
            set;
        }


        [DataMember]
        public IList<PaymentOrderLine> Lines
        {
            get;
            set;
        }
    }
}
