/*
 * Envelope for invoice/list; FetchInvoiceCodes reads only InvoiceCode and Status from each entry,
 * and tolerates a null invoices array.
 */
using Newtonsoft.Json;

namespace Galbemex.DalsaLor.Models
{
    public sealed class DalsaLorListInvoicesResponse : IDalsaLorResponse
    {
        [JsonProperty("status")]
        public string? Status { get; set; }

        [JsonProperty("errors")]
        public IList<string>? Errors { get; set; }

        [JsonProperty("invoices")]
        public List<Invoice>? Invoices { get; set; }
    }
}
