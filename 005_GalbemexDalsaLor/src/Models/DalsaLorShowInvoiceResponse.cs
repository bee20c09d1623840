/*
 * Envelope for invoice/show; its Invoice becomes the Invoice property of the
 * DalsaLorInvoiceMessage built by FetchInvoiceDetail.
 */
using Newtonsoft.Json;

namespace Galbemex.DalsaLor.Models
{
    public sealed class DalsaLorShowInvoiceResponse : IDalsaLorResponse
    {
        [JsonProperty("status")]
        public string? Status { get; set; }

        [JsonProperty("errors")]
        public IList<string>? Errors { get; set; }

        [JsonProperty("invoice")]
        public Invoice? Invoice { get; set; }
    }
}
