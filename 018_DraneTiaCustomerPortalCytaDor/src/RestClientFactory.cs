namespace DraneTia.CustomerPortal.CytaDor
{
    using System;
    using System.Net.Http;

    using Shared.Utility.DependencyInjection;
    
    [Service]
    internal sealed class RestClientFactory : IRestClientFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestClientFactory"/> class.
        /// </summary>
        public RestClientFactory()
        {
        }

        /// <summary>
		/// Creates a new <see cref="HttpClient"/> for using for invokations against the REST API endpoints.
		/// </summary>
        /// <param name="settings">The request settings.</param>
        /// <returns>
        /// A new <see cref="HttpClient"/> instance for REST based requests.
        /// </returns>
        public HttpClient CreateRestBaseClient(RequestSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // Create the base http client
            if (!TimeSpan.TryParse(settings.RequestTimeout, out TimeSpan timeout))
            {
                // Fallback to a sane default
                timeout = new TimeSpan(0, 0, 30);
            }

            // A new client per call, so timeout and base address always reflect the settings
            // passed in.
            var client = new HttpClient
            {
                BaseAddress = new Uri(EnsureTrailingSlash(settings.RestBaseAddress)),
                Timeout = timeout
            };

            ApplyDefaultHeaders(client);
            return client;
        }

        private static void ApplyDefaultHeaders(HttpClient client)
        {
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue("DraneTia", "1.0"));
        }

        /// <summary>
        /// Throws on a null address, because EndsWith is called on it directly.
        /// </summary>
        private static string EnsureTrailingSlash(string baseAddress)
        {
            if (!baseAddress.EndsWith("/", StringComparison.Ordinal))
            {
                return baseAddress + "/";
            }

            return baseAddress;
        }
    }
}
