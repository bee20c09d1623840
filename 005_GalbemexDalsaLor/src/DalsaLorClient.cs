/*
 * Sends form-encoded controller/action requests to the DalsaLor HTTP API and turns the JSON
 * envelopes into models or exceptions. Every Fetch method builds its parameters with BuildRequest
 * and sends them through Execute, which posts with the HttpClient from _restClientFactory. Loading
 * invoices takes two passes: FetchInvoiceCodes lists and filters codes, then FetchInvoices fetches
 * each invoice's detail in turn through FetchInvoiceDetailWithBackoff, which waits and retries
 * when Execute reports a rate limit. Debtor and PDF lookups make one call with no retry.
 */
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;

using Galbemex.DalsaLor.Exceptions;
using Galbemex.DalsaLor.Models;

namespace Galbemex.DalsaLor
{
    /// <summary>
    /// DalsaLor API client.
    /// Fetches invoices and per-debtor metadata needed to map DalsaLor data
    /// to the DraneTia import format.
    /// </summary>
    public class DalsaLorClient : IDalsaLorClient
    {
        private readonly IRestClientFactory _restClientFactory;

        private const int MaxRateLimitRetries = 5;
        private const int RateLimitBaseDelayMs = 1000;
        /// <summary>
        /// Upper bound for the doubled delay; starting from 1000 ms, the fifth wait reaches exactly
        /// this value.
        /// </summary>
        private const int RateLimitMaxDelayMs = 16000;

        public DalsaLorClient(DalsaLorSetting setting)
        {
            if (setting == null) throw new ArgumentNullException(nameof(setting));

            if (string.IsNullOrWhiteSpace(setting.BaseAddress) ||
                !setting.BaseAddress.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(
                    $"DalsaLor BaseAddress must use HTTPS to protect the API key (got: {setting.BaseAddress}).",
                    nameof(setting));
            }

            _restClientFactory = new RestClientFactory(setting);
        }

        /// <summary>
        /// Takes a ready factory instead of settings, so no HTTPS check is made on this path.
        /// </summary>
        internal DalsaLorClient(IRestClientFactory restClientFactory)
        {
            _restClientFactory = restClientFactory ?? throw new ArgumentNullException(nameof(restClientFactory));
        }

        /// <summary>
        /// Shape expected by the DraneTia scheduler. <paramref name="statusFilter"/> is a
        /// comma-separated list of ints; a non-empty <paramref name="lastModified"/> is sent
        /// as the <c>modified[from]</c> filter of <c>invoice/list</c>.
        /// </summary>
        public Task<IList<DalsaLorInvoiceMessage>> GetInvoices(string apiKey, string statusFilter, string lastModified)
        {
            // Only the key is replaced by an empty string; a null statusFilter or lastModified is
            // handled by the null-tolerant checks in FetchInvoiceCodes.
            return FetchInvoices(apiKey ?? string.Empty, statusFilter, lastModified);
        }

        public Task<Debtor> GetDebtor(string apiKey, string debtorCode)
        {
            return FetchDebtor(apiKey ?? string.Empty, debtorCode ?? string.Empty);
        }

        public Task<DalsaLorInvoicePdf> DownloadInvoice(string apiKey, string invoiceCode)
        {
            return FetchInvoicePdf(apiKey ?? string.Empty, invoiceCode ?? string.Empty);
        }

        /// <summary>
        /// 2-step fetch:
        ///   1. invoice/list      → IList&lt;InvoiceCode&gt; (already filtered by <paramref name="statusFilter"/>
        ///      and optionally narrowed by <paramref name="lastModified"/>)
        ///   2. invoice/show (xN) → full DalsaLorInvoiceMessage per code
        ///
        /// Codes are not deduplicated here. Rate-limit detail fetches are retried inside with
        /// exponential back-off (1 s → 2 s → 4 s → 8 s → 16 s, 5 retries) before the exception
        /// surfaces to the caller.
        /// </summary>
        private async Task<IList<DalsaLorInvoiceMessage>> FetchInvoices(
            string apiKey,
            string statusFilter,
            string lastModified)
        {
            // The whole code list is fetched before any detail call, and an exception from either
            // step discards every message gathered so far.
            var codes = await FetchInvoiceCodes(apiKey, statusFilter, lastModified)
                .ConfigureAwait(false);

            var messages = new List<DalsaLorInvoiceMessage>(codes.Count);
            // Details are awaited one after another, so a back-off wait for one code delays all
            // later codes, and the result keeps the list order.
            foreach (var code in codes)
            {
                messages.Add(await FetchInvoiceDetailWithBackoff(apiKey, code).ConfigureAwait(false));
            }

            return messages;
        }

        /// <summary>
        /// Retries only DalsaLorRateLimitException, at most MaxRateLimitRetries times; the sixth
        /// rate-limit failure and any other exception propagate.
        /// </summary>
        private async Task<DalsaLorInvoiceMessage> FetchInvoiceDetailWithBackoff(string apiKey, string invoiceCode)
        {
            // Waits go 1000, 2000, 4000, 8000 and 16000 ms for attempts 0 to 4, at most 31 s per
            // invoice before the sixth failure escapes.
            var delayMs = RateLimitBaseDelayMs;
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    // Only DalsaLorRateLimitException is caught, and only while attempt is below
                    // 5; on attempt 5 it skips the catch and leaves the loop, and other exceptions
                    // leave at once.
                    return await FetchInvoiceDetail(apiKey, invoiceCode).ConfigureAwait(false);
                }
                catch (DalsaLorRateLimitException) when (attempt < MaxRateLimitRetries)
                {
                    await Task.Delay(delayMs).ConfigureAwait(false);
                    // Doubling is capped at RateLimitMaxDelayMs, so delayMs never exceeds 16000.
                    delayMs = Math.Min(delayMs * 2, RateLimitMaxDelayMs);
                }
            }
        }

        /// <summary>
        /// Step 1 of the two-step fetch: calls <c>invoice/list</c> with the incremental
        /// <c>modified[from]</c> filter and returns every InvoiceCode whose remote Status matches
        /// the configured <paramref name="statusFilter"/>.
        /// </summary>
        private async Task<IList<string>> FetchInvoiceCodes(
            string apiKey,
            string statusFilter,
            string lastModified)
        {
            var prms = BuildRequest(apiKey, "invoice", "list");

            // A null or empty lastModified sends no modified[from] key, which requests the full
            // list; any other value is passed on as given.
            if (!string.IsNullOrEmpty(lastModified))
            {
                prms["modified[from]"] = lastModified;
            }

            var response = await this.Execute<DalsaLorListInvoicesResponse>(prms).ConfigureAwait(false);
            // Whether a filter is present is judged from the raw string, not the parsed set: a
            // filter such as "x" parses to an empty set but still counts as present, so every
            // invoice is skipped.
            var hasStatusFilter = !string.IsNullOrWhiteSpace(statusFilter);
            var wanted = ParseStatusFilter(statusFilter);
            var codes = new List<string>();

            if (response.Invoices != null)
            {
                foreach (var invoiceInfo in response.Invoices)
                {
                    if (invoiceInfo == null || string.IsNullOrEmpty(invoiceInfo.InvoiceCode))
                        continue;

                    // Example: filter "1,8" keeps invoices with Status 1 or 8 and drops Status 2.
                    if (hasStatusFilter && !wanted.Contains(invoiceInfo.Status))
                        continue;

                    codes.Add(invoiceInfo.InvoiceCode);
                }
            }

            return codes;
        }

        /// <summary>
        /// Parses a comma-separated list of numeric <see cref="Invoice.Status"/> values
        /// (e.g. <c>"1"</c>, <c>"1,8"</c>). Non-numeric tokens are silently skipped.
        /// </summary>
        private static HashSet<int> ParseStatusFilter(string statusFilter)
        {
            var wanted = new HashSet<int>();
            // Null, empty or whitespace input returns an empty set, which FetchInvoiceCodes treats
            // as no filter.
            if (string.IsNullOrWhiteSpace(statusFilter))
                return wanted;

            foreach (var part in statusFilter.Split(','))
            {
                // Tokens are trimmed before parsing, so " 1, 8 ,x" yields {1, 8}, and duplicate
                // values collapse in the set.
                if (int.TryParse(part.Trim(), out var status))
                    wanted.Add(status);
            }

            return wanted;
        }

        private async Task<DalsaLorInvoiceMessage> FetchInvoiceDetail(string apiKey, string invoiceCode)
        {
            var prms = BuildRequest(apiKey, "invoice", "show");
            prms["InvoiceCode"] = invoiceCode;
            var response = await this.Execute<DalsaLorShowInvoiceResponse>(prms).ConfigureAwait(false);

            // A success envelope without an invoice object is treated as an error instead of
            // producing an empty message.
            if (response.Invoice == null)
                throw new DalsaLorApiException($"invoice/show returned no invoice object for InvoiceCode '{invoiceCode}'");

            var invoice = response.Invoice;

            // DebtorCode, CompanyName and Date are coalesced to empty strings, and InvoiceCode is
            // copied as received; the full Invoice model is carried along unchanged.
            return new DalsaLorInvoiceMessage
            {
                InvoiceCode = invoice.InvoiceCode,
                DebtorCode = invoice.DebtorCode ?? string.Empty,
                CompanyName = invoice.CompanyName ?? string.Empty,
                Date = invoice.Date ?? string.Empty,
                Invoice = invoice,
            };
        }

        private async Task<Debtor> FetchDebtor(string apiKey, string debtorCode)
        {
            var prms = BuildRequest(apiKey, "debtor", "show");
            prms["DebtorCode"] = debtorCode;

            var response = await this.Execute<DalsaLorShowDebtorResponse>(prms).ConfigureAwait(false);

            if (response.Debtor == null)
                throw new DalsaLorApiException($"debtor/show returned no debtor object for DebtorCode '{debtorCode}'");

            return response.Debtor;
        }

        private async Task<DalsaLorInvoicePdf> FetchInvoicePdf(string apiKey, string invoiceCode)
        {
            var prms = BuildRequest(apiKey, "invoice", "download");
            prms["InvoiceCode"] = invoiceCode;

            var response = await this.Execute<DalsaLorDownloadInvoiceResponse>(prms).ConfigureAwait(false);

            if (response.Invoice == null)
                throw new DalsaLorApiException($"invoice/download returned no invoice object for InvoiceCode '{invoiceCode}'");

            return response.Invoice;
        }

        private static Dictionary<string, string> BuildRequest(string apiKey, string controller, string action)
        {
            // Builds a new dictionary on each call, so callers can add InvoiceCode, DebtorCode or
            // modified[from] without affecting other requests; the API key travels in the form
            // body.
            return new Dictionary<string, string>
            {
                ["api_key"] = apiKey,
                ["controller"] = controller,
                ["action"] = action,
            };
        }

        private async Task<T> Execute<T>(Dictionary<string, string> parameters)
            where T : class, IDalsaLorResponse
        {
            var client = _restClientFactory.Create();
            // Parameters go as a form-urlencoded POST body, and the content is disposed when
            // Execute returns.
            using var content = new FormUrlEncodedContent(parameters);

            HttpResponseMessage httpResponse;
            try
            {
                // Every request is posted to the base address itself; only the controller and
                // action fields select the endpoint.
                httpResponse = await client.PostAsync(client.BaseAddress, content).ConfigureAwait(false);
            }
            catch (HttpRequestException httpEx)
            {
                throw new DalsaLorApiException($"HTTP request failed: {httpEx.Message}", httpEx);
            }
            catch (TaskCanceledException cancelEx)
            {
                // HttpClient reports its Timeout as a TaskCanceledException, so a request that
                // exceeds RequestTimeout also surfaces as DalsaLorApiException.
                throw new DalsaLorApiException($"HTTP request failed: {cancelEx.Message}", cancelEx);
            }

            using (httpResponse)
            {
                // DalsaLor IP-firewall / rate limit manifests as HTTP 403.
                // This fires before JSON deserialisation because the body is typically empty.
                if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new DalsaLorRateLimitException();
                }

                // Any other status code, including 5xx, still has its body read and is judged by
                // the JSON status field.
                var raw = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

                T? obj;
                try
                {
                    // An empty body skips the parser and leaves obj null, which the next check
                    // reports as an empty response.
                    obj = string.IsNullOrEmpty(raw) ? default : JsonConvert.DeserializeObject<T>(raw);
                }
                catch (JsonException jex)
                {
                    throw new DalsaLorApiException($"DalsaLor API returned malformed JSON: {jex.Message}", jex);
                }

                if (obj == null)
                    throw new DalsaLorApiException("DalsaLor API returned an empty response.");

                // Success is recognised only by a status equal to "success", ignoring case; any
                // other or missing status goes to the error path.
                if (string.Equals(obj.Status, "success", StringComparison.OrdinalIgnoreCase))
                    return obj;

                var errors = obj.Errors;
                // When the API sends no errors, one entry is built, e.g. "DalsaLor returned
                // status: error", so the exception always carries text.
                if (errors == null || errors.Count == 0)
                    errors = new List<string> { $"DalsaLor returned status: {obj.Status ?? "unknown"}" };

                // A rate-limit message inside a normal envelope gets the same exception type as a
                // 403, so the detail back-off retries it as well.
                if (IsRateLimitError(errors))
                    throw new DalsaLorRateLimitException(errors);

                throw new DalsaLorApiException(errors);
            }
        }

        /// <summary>
        /// Checks each error, ignoring case, for the substrings "rate" or "too many"; e.g. "Too
        /// many requests" gives true, and a null list or null entries give false.
        /// </summary>
        internal static bool IsRateLimitError(IList<string> errors)
        {
            if (errors == null) return false;
            foreach (var e in errors)
            {
                if (e == null) continue;
                var l = e.ToLowerInvariant();
                if (l.Contains("rate") || l.Contains("too many"))
                    return true;
            }
            return false;
        }
    }
}
