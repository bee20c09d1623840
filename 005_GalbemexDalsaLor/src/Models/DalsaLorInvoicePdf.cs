/*
 * File name, base64 content and MIME type of an invoice document from invoice/download; any of
 * them may be null.
 */
using Newtonsoft.Json;

namespace Galbemex.DalsaLor.Models
{
    public sealed class DalsaLorInvoicePdf
    {
        [JsonProperty("Filename")]
        public string? Filename { get; set; }

        [JsonProperty("Base64")]
        public string? Base64 { get; set; }

        [JsonProperty("MimeType")]
        public string? MimeType { get; set; }
    }
}
