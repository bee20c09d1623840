/*
 * Envelope for debtor/show; FetchDebtor raises DalsaLorApiException when a successful response
 * lacks the debtor object.
 */
using Newtonsoft.Json;

namespace Galbemex.DalsaLor.Models
{
    public sealed class DalsaLorShowDebtorResponse : IDalsaLorResponse
    {
        [JsonProperty("status")]
        public string? Status { get; set; }

        [JsonProperty("errors")]
        public IList<string>? Errors { get; set; }

        [JsonProperty("debtor")]
        public Debtor? Debtor { get; set; }
    }
}
