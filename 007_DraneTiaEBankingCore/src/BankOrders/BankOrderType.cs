namespace DraneTia.EBanking.Core.BankOrders
{
    /// <summary>
    /// National is 0, so an unset order type reads as National.
    /// </summary>
    public enum BankOrderType
    {
        /// <summary>
        /// Also called 'sepa' transactions. 
        /// International transactions can be changed to sepa.
        /// </summary>
        National,
        /// <summary>
        /// Also called non sepa transactions.
        /// </summary>
        International
    }
}
