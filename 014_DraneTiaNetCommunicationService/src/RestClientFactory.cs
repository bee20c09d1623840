namespace DraneTia.Net.CommunicationService
{
    using System;
    using RestSharp;

    public sealed class RestClientFactory : IRestClientFactory
    {
        /// <summary>
        /// Each call builds a new client for the given base URL; nothing is cached.
        /// </summary>
        public IRestClient Create(Uri baseUrl)
        {
            return new RestClient(baseUrl);
        }
    }
}
