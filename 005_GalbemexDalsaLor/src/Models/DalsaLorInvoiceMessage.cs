namespace Galbemex.DalsaLor.Models
{
    /// <summary>
    /// Flattened view of one invoice; the string fields are never null when built by DalsaLorClient.
    /// </summary>
    public sealed class DalsaLorInvoiceMessage
    {
        public string InvoiceCode { get; set; }

        public string DebtorCode { get; set; }

        public string CompanyName { get; set; }

        public string Date { get; set; }

        /// <summary>
        /// The full invoice the flattened fields were taken from.
        /// </summary>
        public Invoice Invoice { get; set; }
    }
}
