/*
 * Debtor master data from debtor/show, returned unchanged by GetDebtor. Each JsonProperty names a
 * JSON key equal to the property name, so renaming a property does not change which key it reads.
 */
using Newtonsoft.Json;

namespace Galbemex.DalsaLor.Models
{
    public sealed class Debtor
    {
        /// <summary>
        /// Being a non-nullable int, Identifier stays 0 when the key is absent, while every string
        /// property below stays null when its key is missing.
        /// </summary>
        [JsonProperty("Identifier")]
        public int Identifier { get; set; }

        [JsonProperty("DebtorCode")]
        public string? DebtorCode { get; set; }

        [JsonProperty("CompanyName")]
        public string? CompanyName { get; set; }

        [JsonProperty("TaxNumber")]
        public string? TaxNumber { get; set; }

        [JsonProperty("CompanyNumber")]
        public string? CompanyNumber { get; set; }

        [JsonProperty("Address")]
        public string? Address { get; set; }

        [JsonProperty("ZipCode")]
        public string? ZipCode { get; set; }

        [JsonProperty("City")]
        public string? City { get; set; }

        [JsonProperty("Country")]
        public string? Country { get; set; }

        [JsonProperty("EmailAddress")]
        public string? EmailAddress { get; set; }

        [JsonProperty("PhoneNumber")]
        public string? PhoneNumber { get; set; }

        [JsonProperty("MobileNumber")]
        public string? MobileNumber { get; set; }

        [JsonProperty("FaxNumber")]
        public string? FaxNumber { get; set; }

        [JsonProperty("PeppolAddress")]
        public string? PeppolAddress { get; set; }

        [JsonProperty("AccountNumber")]
        public string? AccountNumber { get; set; }

        [JsonProperty("AccountIban")]
        public string? AccountIban { get; set; }
    }
}
