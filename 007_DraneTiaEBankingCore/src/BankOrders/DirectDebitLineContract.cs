/*
 * Mandate details for one direct-debit line: the mandate identifier, its sequence, and the date it
 * was authorized.
 */
using System;
using System.Runtime.Serialization;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    public class DirectDebitLineContract
    {
        [DataMember]
        public string MandateId
        {
            get;
            set;
        }


        [DataMember]
        public DirectDebitSequence Sequence
        {
            get;
            set;
        }


        /// <summary>
        /// A non-nullable DateTime, so an unset authorization date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        [DataMember]
        public DateTime DateOfAuthorization
        {
            get;
            set;
        }
    }
}
