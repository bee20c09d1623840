using System.Globalization;

using Galbemex.DalsaLor.Models;

namespace Galbemex.DalsaLor
{
    /// <summary>
    /// High-level façade for the DraneTia DalsaLor adapter. Maps scheduler-facing concepts
    /// (<see cref="DateTime"/> watermark, comma-separated status filter) onto the
    /// wire-level call on <see cref="IDalsaLorClient"/> so the scheduler does not need to
    /// know about DalsaLor's string formats or JSON envelope.
    /// </summary>
    public sealed class DalsaLorInvoiceReader
    {
        private readonly IDalsaLorClient _client;

        public DalsaLorInvoiceReader(IDalsaLorClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// Two-step fetch:
        ///   1. <c>invoice/list</c> filtered by <paramref name="statusFilter"/> (comma-separated ints)
        ///      and optionally narrowed by <c>modified[from]</c> when <paramref name="lastModified"/>
        ///      is non-null.
        ///   2. <c>invoice/show</c> once per InvoiceCode, with rate-limit back-off inside
        ///      <see cref="DalsaLorClient"/>.
        /// </summary>
        public Task<IList<DalsaLorInvoiceMessage>> GetInvoicesSince(
            string apiKey,
            string statusFilter,
            DateTime? lastModified)
        {
            // Formatted with the invariant culture so the separators do not depend on the
            // machine's locale; DateTime.Kind is ignored, so the value is sent as is.
            var lastModifiedIso = lastModified.HasValue
                ? lastModified.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                : string.Empty;

            return _client.GetInvoices(apiKey, statusFilter, lastModifiedIso);
        }
    }
}
