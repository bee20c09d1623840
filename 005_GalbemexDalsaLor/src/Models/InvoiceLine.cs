/*
 * One line of an Invoice, filled from its invoice-lines array by property-name matching. Numeric
 * fields stay 0 when absent and strings stay null, including those not marked nullable.
 */
namespace Galbemex.DalsaLor.Models
{
    public sealed class InvoiceLine
    {
        public int Identifier { get; set; }
        public string Date { get; set; }
        public int Number { get; set; }
        public string NumberSuffix { get; set; }
        public string ProductCode { get; set; }
        public string Description { get; set; }
        public decimal PriceExcl { get; set; }
        public decimal DiscountPercentage { get; set; }
        /// <summary>
        /// Only DiscountPercentageType, StartDate, EndDate, StartPeriod and EndPeriod are declared
        /// nullable.
        /// </summary>
        public string? DiscountPercentageType { get; set; }
        public string TaxCode { get; set; }
        public decimal TaxPercentage { get; set; }
        public int PeriodicID { get; set; }
        public int Periods { get; set; }
        public string Periodic { get; set; }
        public string? StartDate { get; set; }
        public string? EndDate { get; set; }
        public string? StartPeriod { get; set; }
        public string? EndPeriod { get; set; }
    }
}
