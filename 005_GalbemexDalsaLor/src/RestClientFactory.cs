/*
 * Builds one HttpClient per factory from DalsaLorSetting, with its base address, timeout, a JSON
 * Accept header and a fixed User-Agent.
 */
using System.Net.Http.Headers;

namespace Galbemex.DalsaLor
{
    internal sealed class RestClientFactory : IRestClientFactory
    {
        private readonly DalsaLorSetting _setting;
        private readonly HttpClient _client;

        public RestClientFactory(DalsaLorSetting setting)
        {
            _setting = setting ?? throw new ArgumentNullException(nameof(setting));

            _client = new HttpClient
            {
                BaseAddress = new Uri(_setting.BaseAddress),
                Timeout = _setting.RequestTimeout,
            };

            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            _client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("DraneTia", "1.0"));
        }

        public HttpClient Create()
        {
            // Returns the same instance on every call, so all requests of a client share it, and
            // callers must not dispose it.
            return _client;
        }
    }
}
