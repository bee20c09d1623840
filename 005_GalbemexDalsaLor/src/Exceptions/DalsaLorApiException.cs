namespace Galbemex.DalsaLor.Exceptions
{
    /// <summary>
    /// Thrown when the DalsaLor API returns an error response (non-success status).
    /// </summary>
    public class DalsaLorApiException : Exception
    {
        /// <summary>
        /// Error strings reported by the DalsaLor API (<c>errors[]</c> array).
        /// </summary>
        public IList<string> Errors { get; }

        /// <summary>
        /// Errors is never null, whichever constructor is used.
        /// </summary>
        public DalsaLorApiException() : base()
        {
            Errors = new List<string>();
        }

        public DalsaLorApiException(string message) : base(message)
        {
            Errors = new List<string> { message };
        }

        /// <summary>
        /// Errors are joined with "; " into the message, so ["a", "b"] reads "a; b".
        /// </summary>
        public DalsaLorApiException(IList<string> errors)
            : base(errors != null && errors.Count > 0
                ? string.Join("; ", errors)
                : "DalsaLor API error")
        {
            Errors = errors ?? new List<string>();
        }

        /// <summary>
        /// The message doubles as the only error entry, so transport failures still carry one.
        /// </summary>
        public DalsaLorApiException(string message, Exception inner) : base(message, inner)
        {
            Errors = new List<string> { message };
        }
    }

    /// <summary>
    /// Thrown when DalsaLor rejects a request with HTTP 403 (IP firewall) or reports a
    /// rate-limit error. Callers should back off before retrying.
    /// </summary>
    public class DalsaLorRateLimitException : DalsaLorApiException
    {
        /// <summary>
        /// Used for HTTP 403, when there is no body to take errors from.
        /// </summary>
        public DalsaLorRateLimitException()
            : base("DalsaLor API rate limit or IP firewall triggered. Apply back-off before retrying.")
        {
        }

        public DalsaLorRateLimitException(string message)
            : base(message)
        {
        }

        public DalsaLorRateLimitException(IList<string> errors)
            : base(errors)
        {
        }

        public DalsaLorRateLimitException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
