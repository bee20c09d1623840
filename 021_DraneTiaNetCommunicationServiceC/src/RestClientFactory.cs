/*
 * Default IRestClientFactory. It turns a base URI into a new HttpClient and makes sure the base
 * address ends in a slash, so relative request paths append to it instead of replacing its last
 * segment.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Builds a new HttpClient on every call, which requests JSON and identifies itself as
    /// DraneTia.
    /// </summary>
    public sealed class RestClientFactory : IRestClientFactory
    {
        public HttpClient Create(Uri baseUrl)
        {
            if (baseUrl == null)
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }

            // The trailing slash matters for relative resolution. A base path /acs combined with
            // customerinformation resolves to /customerinformation, while /acs/ resolves to
            // /acs/customerinformation.
            return new HttpClient
            {
                BaseAddress = baseUrl.AbsoluteUri.EndsWith("/", StringComparison.Ordinal)
                    ? baseUrl
                    : new Uri(baseUrl.AbsoluteUri + "/"),
                DefaultRequestHeaders =
                {
                    Accept = { new MediaTypeWithQualityHeaderValue("application/json") },
                    UserAgent = { new ProductInfoHeaderValue("DraneTia", "1.0") }
                }
            };
        }
    }
}
