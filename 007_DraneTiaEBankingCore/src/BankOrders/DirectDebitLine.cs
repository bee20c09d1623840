/*
 * A direct-debit line: everything in BankOrderLine plus the mandate contract it is collected
 * under.
 */
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    public class DirectDebitLine : BankOrderLine
    {
        /// <summary>
        /// Initializes a new <see cref="DirectDebitLine"/> instance.
        /// </summary>
        public DirectDebitLine()
        {
            // Creates a contract with every field unset, so Contract is never null on a newly
            // built line.
            Contract = new DirectDebitLineContract();
        }


        [DataMember]
        public DirectDebitLineContract Contract
        {
            get;
            set;
        }
    }
}
