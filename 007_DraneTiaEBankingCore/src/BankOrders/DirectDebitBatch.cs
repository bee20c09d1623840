/*
 * One batch of a BatchedDirectDebit, grouping lines that share a batch identifier, processing date
 * and category purpose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    public class DirectDebitBatch
    {
        /// <summary>
        /// Just an initialization. Never used.  Deserializing takes other path.
        /// </summary>
        public DirectDebitBatch()
        {
            Lines = new List<DirectDebitLine>();
        }


        [DataMember]
        public string BatchId
        {
            get;
            set;
        }

        
        /// <summary>
        /// Holds the processing date for this batch's lines. The obsolete BankOrder.ProcessingDate
        /// points callers here. It is a non-nullable DateTime, so it reads as DateTime.MinValue
        /// when never set.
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
        public IList<DirectDebitLine> Lines
        {
            get;
            set;
        }
    }
}
