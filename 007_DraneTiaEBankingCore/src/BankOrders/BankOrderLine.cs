/*
 * Describes one instruction inside an order: the amount and currency, the counterparty's account,
 * BIC, name and address, and the free-text and structured references. PaymentOrderLine and
 * DirectDebitLine derive from it, and all members are data-contract serialized.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using DraneTia.Data.ValueTypes;


namespace DraneTia.EBanking.Core.BankOrders
{
    [DataContract]
    [ComVisible(true)]
    public class BankOrderLine
    {
        /// <summary>
        /// Data-contract deserialization creates objects without running constructors. So a
        /// deserialized line gets LineId and CounterpartyAddress only from the serialized data, not
        /// from this constructor.
        /// </summary>
        public BankOrderLine()
        {
            CounterpartyAddress = new Address();
            // Each new line gets its own random Guid. This lets lines be told apart even when
            // amount, account and references are identical.
            LineId = Guid.NewGuid();
        }


        [DataMember]
        public decimal Amount
        {
            get;
            set;
        }


        [DataMember]
        public string CurrencyCode
        {
            get;
            set;
        }


        /// <summary>
        /// BankAccountNumber normalizes its input when it is built. Input of up to 14 characters,
        /// not counting spaces and dots, is treated as a BBAN; longer input is treated as an IBAN,
        /// with spaces removed and letters made upper-case.
        /// </summary>
        [DataMember]
        public BankAccountNumber AccountNumber
        {
            get;
            set;
        }


        [DataMember]
        public string BicCode
        {
            get;
            set;
        }


        [DataMember]
        public string PaymentReference
        {
            get;
            set;
        }


        [DataMember]
        public string InstructionReference
        {
            get;
            set;
        }


        [DataMember]
        public StructuredReference StructuredReference
        {
            get;
            set;
        }


        [DataMember]
        public string MutationDescription
        {
            get;
            set;
        }


        [DataMember]
        public string CounterpartyName
        {
            get;
            set;
        }


        [DataMember]
        public Address CounterpartyAddress
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the date where the payment will/should have been processed.
        /// </summary>
        [Obsolete("Use the processing date on the batch intead.")]
        [DataMember]
        public DateTime ProcessingDate
        {
            get;
            set;
        }


        /// <summary>
        /// The setter lets a serialized or copied identifier replace the one generated in the
        /// constructor.
        /// </summary>
        [DataMember]
        public Guid LineId
        {
            get;
            set;
        }
    }
}
