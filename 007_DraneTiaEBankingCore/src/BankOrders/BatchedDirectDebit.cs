/*
 * Direct-debit order split into batches. Scheme applies to the whole order, while each
 * DirectDebitBatch has its own identifier, processing date and lines.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class BatchedDirectDebit : BankOrder
    {
        public BatchedDirectDebit()
        {
            // Starts with an empty list so that Batches is non-null after construction. The setter
            // can still replace the list, including with null.
            Batches = new List<DirectDebitBatch>();
        }


        [DataMember]
        public DirectDebitScheme Scheme
        {
            get;
            set;
        }


        [DataMember]
        public IList<DirectDebitBatch> Batches
        {
            get;
            set;
        }
    }
}
