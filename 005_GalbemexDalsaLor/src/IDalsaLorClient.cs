using Galbemex.DalsaLor.Models;

namespace Galbemex.DalsaLor
{
    /// <summary>
    /// DalsaLor API client.
    /// </summary>
    public interface IDalsaLorClient
    {
        /// <summary>
        /// Fetches invoices in two steps: <c>invoice/list</c> (filtered by
        /// <paramref name="statusFilter"/> and optionally by <paramref name="lastModified"/>)
        /// followed by one <c>invoice/show</c> per result. Throws
        /// <see cref="Galbemex.DalsaLor.Exceptions.DalsaLorRateLimitException"/> on HTTP 403 from the
        /// list call (per-invoice rate-limit 403s are retried with back-off internally).
        /// </summary>
        /// <param name="apiKey">DalsaLor API key.</param>
        /// <param name="statusFilter">Comma-separated status ints; empty for no status filter.</param>
        /// <param name="lastModified">Timestamp for incremental loads; empty for full backfill.</param>
        Task<IList<DalsaLorInvoiceMessage>> GetInvoices(string apiKey, string statusFilter, string lastModified);

        /// <summary>
        /// Returns debtor master data.
        /// </summary>
        /// <param name="apiKey">DalsaLor API key.</param>
        /// <param name="debtorCode">Debtor code.</param>
        Task<Debtor> GetDebtor(string apiKey, string debtorCode);

        /// <summary>
        /// Downloads the customer-facing PDF for an invoice. Returns the PDF base64-encoded.
        /// </summary>
        /// <param name="apiKey">DalsaLor API key.</param>
        /// <param name="invoiceCode">Invoice code.</param>
        Task<DalsaLorInvoicePdf> DownloadInvoice(string apiKey, string invoiceCode);
    }
}
