/*
 * Holds the fields shared by every kind of order. PaymentOrder, BatchedPaymentOrder, DirectDebit
 * and BatchedDirectDebit derive from it and add their own lines or batches. It is exposed to
 * data-contract serialization and to COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using DraneTia.Data.ValueTypes;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class BankOrder
    {
        [DataMember]
        public BankOrderType BankOrderType
        {
            get;
            set;
        }


        /// <summary>
        /// The batch types DirectDebitBatch and PaymentOrderBatch each carry a ProcessingDate of
        /// their own. This member keeps its DataMember attribute, so it is still written and read
        /// during serialization.
        /// </summary>
        [Obsolete("Use the processing date of the batch instead.")]
        [DataMember]
        public DateTime ProcessingDate
        {
            get;
            set;
        }


        [DataMember]
        public string BankOrderIdentifier
        {
            get;
            set;
        }


        /// <summary>
        /// Forces one description on all filelines.
        /// </summary>
        [DataMember]
        public string FixedBatchDescription
        {
            get;
            set;
        }


        [DataMember]
        public bool ReturnOnlyTotalBatchAmountOnStatement
        {
            get;
            set;
        }
    }
}
