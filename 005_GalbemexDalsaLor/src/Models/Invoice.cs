/*
 * Full invoice as returned by invoice/list and invoice/show, filled by Newtonsoft.Json through its
 * default case-insensitive name matching, since no JsonProperty attributes are used. Integer and
 * decimal fields stay 0 when absent; string fields stay null. FetchInvoiceCodes reads only
 * InvoiceCode and Status, while FetchInvoiceDetail keeps the whole object.
 */
using System.Collections;

namespace Galbemex.DalsaLor.Models
{
    public sealed class Invoice
    {
        /// <summary>
        /// Starting with an empty list means an absent invoice-lines key leaves an empty
        /// collection; an explicit JSON null still replaces it with null.
        /// </summary>
        public Invoice()
        {
            InvoiceLines = new List<InvoiceLine>();
        }

        public int Identifier { get; set; }
        public string? InvoiceCode { get; set; }
        /// <summary>
        /// Debtor holds a numeric id, separate from the string DebtorCode that GetDebtor expects.
        /// </summary>
        public int Debtor { get; set; }
        public string? DebtorCode { get; set; }
        /// <summary>
        /// Compared as an int against the set parsed from the status filter, e.g. Status 8 passes
        /// the filter "1,8".
        /// </summary>
        public int Status { get; set; }
        public string? SubStatus { get; set; }
        public string? PaymentPausedEndDate { get; set; }
        public string? PaymentPausedReason { get; set; }
        public string? Date { get; set; }
        public int Term { get; set; }
        public string? PayBefore { get; set; }
        public string? PaymentURL { get; set; }
        public decimal AmountExcl { get; set; }
        public decimal AmountTax { get; set; }
        public decimal AmountIncl { get; set; }
        public decimal AmountPaid { get; set; }
        public decimal AmountOutstanding { get; set; }
        public decimal Discount { get; set; }
        public string? VatCalcMethod { get; set; }
        public string? IgnoreDiscount { get; set; }
        public string? ReferenceNumber { get; set; }
        public string? CompanyName { get; set; }
        public string? Initials { get; set; }
        public string? SurName { get; set; }
        public string? Sex { get; set; }
        public string? Address { get; set; }
        public string? ZipCode { get; set; }
        public string? City { get; set; }
        public string? Country { get; set; }
        public string? EmailAddress { get; set; }
        public int ExtraClientContactId { get; set; }
        public int InvoiceMethod { get; set; }
        public string? SentDate { get; set; }
        public int Sent { get; set; }
        public int Reminders { get; set; }
        public string? ReminderDate { get; set; }
        public int Summations { get; set; }
        public string? SummationDate { get; set; }
        public string? Authorisation { get; set; }
        public string? PaymentMethod { get; set; }
        public string? PayDate { get; set; }
        public string? TransactionID { get; set; }
        public string? LanguageCode { get; set; }
        public string? Currency { get; set; }
        public string? Description { get; set; }
        public string? Comment { get; set; }
        public string? CompanyNumber { get; set; }
        public IList<InvoiceLine> InvoiceLines { get; set; }

        /// <summary>
        /// Returns the invoice lines as a non-generic <see cref="ArrayList"/>.
        /// </summary>
        public ArrayList GetInvoiceLines()
        {
            // Covers InvoiceLines having been set to null, for example by a JSON null.
            if (InvoiceLines == null)
                return new ArrayList();

            // Copies the references into a new ArrayList, so adding or removing items in the
            // result leaves InvoiceLines untouched, while the InvoiceLine objects stay shared.
            return new ArrayList((ICollection)InvoiceLines);
        }
    }
}
