namespace DraneTia.EBanking.Core.BankOrders
{
    /// <summary>
    /// Once is 0 and is the value of an unset sequence.
    /// </summary>
    public enum DirectDebitSequence
    {
        /// <summary>
        /// With direct debit contracts
        /// </summary>
        Once,

        /// <summary>
        /// For the first debit in a sequence of direct debits on the same mandate, initiated by the receiver.
        /// </summary>
        FirstInSequence,

        /// <summary>
        /// For continuing direct debits on the same mandate, initiated by the receiver.
        /// </summary>
        ContinuingSequence,

        /// <summary>
        /// For the last direct debit in a sequence on the same mandate, initiated by the receiver.
        /// </summary>
        LastInSequence
    }
}
