/*
 * Envelope for invoice/download that Execute deserialises; Status and Errors drive success or
 * failure, and Invoice carries the PDF payload.
 */
using Newtonsoft.Json;

namespace Galbemex.DalsaLor.Models
{
    public sealed class DalsaLorDownloadInvoiceResponse : IDalsaLorResponse
    {
        [JsonProperty("status")]
        public string? Status { get; set; }

        [JsonProperty("errors")]
        public IList<string>? Errors { get; set; }

        [JsonProperty("invoice")]
        public DalsaLorInvoicePdf? Invoice { get; set; }
    }
}
