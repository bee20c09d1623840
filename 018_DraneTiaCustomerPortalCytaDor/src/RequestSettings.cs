/*
 * RestClientFactory parses RequestTimeout as a TimeSpan, defaulting to 30 seconds, and uses
 * RestBaseAddress as each client's base URI.
 */
namespace DraneTia.CustomerPortal.CytaDor
{
    public sealed class RequestSettings
    {
        public RequestSettings()
        {
        }

        public string RequestTimeout { get; set; }

        public string RestBaseAddress { get; set; }

        public string BaseAddress { get; set; }
    }
}
