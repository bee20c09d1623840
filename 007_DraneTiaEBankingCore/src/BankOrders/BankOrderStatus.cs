namespace DraneTia.EBanking.Core.BankOrders
{
    /// <summary>
    /// Bank Order Statuses
    /// </summary>
    public enum BankOrderStatus
    {
        /// <summary>
        /// Unknown state
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Bank File is received but not yet processed
        /// </summary>
        Received = 1,

        /// <summary>
        /// Bank Order is Submitted to the bank
        /// </summary>
        Submitted = 2,

        /// <summary>
        /// Bank confirmed receiving the Bank Order. This does not mean the transaction was succeeded or executed.
        /// </summary>
        Confirmed = 3,

        /// <summary>
        /// Bank Order is rejected
        /// </summary>
        Rejected = 4,

        /// <summary>
        /// Payment is Authorized using PIN code
        /// </summary>
        Authorized = 5,

        /// <summary>
        /// Bank Order is deleted.
        /// </summary>
        Deleted = 6,

        /// <summary>
        /// Bank Order received but not converted successfully
        /// </summary>
        ConversionFailed = 7,

        /// <summary>
        /// Sending Bank Order to the bank has failed.
        /// </summary>
        SendToBankFailed = 8
    }
}
