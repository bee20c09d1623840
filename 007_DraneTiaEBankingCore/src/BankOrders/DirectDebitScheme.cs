namespace DraneTia.EBanking.Core.BankOrders
{
    /// <summary>
    /// Due to regulations, B2B direct debits ('zakelijk automatisch incasso') cannot be processed / stored via Web Banking, so you have to use Desktop Banking.
    /// Advice: Only use desktop banking for B2B direct debits and use Web Banking for the other direct debits.
    /// </summary>
    public enum DirectDebitScheme
    {
        /// <summary>
        /// Value 0, so an unset scheme is Regular rather than BusinessToBusiness.
        /// </summary>
        Regular,
        BusinessToBusiness
    }
}
