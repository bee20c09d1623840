/*
 * Lists, creates and deletes webhooks, and rotates a webhook's secret, on the application webhook
 * route through RestServiceBase. Each method uses a using declaration, so the request is disposed
 * when the method finishes, after the awaited call.
 */
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    internal sealed class WebhookService : RestServiceBase, IWebhookService
    {
        public WebhookService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }

        public async Task<IEnumerable<WebhookDto>> GetWebhooks(CancellationToken cancellationToken = default)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/vismaapplications/webhooks");
            return await ExecuteAsync<IEnumerable<WebhookDto>>(request, cancellationToken);
        }

        public async Task<WebhookCreateResponse> CreateWebhook(WebhookCreateRequest webhook, CancellationToken cancellationToken = default)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/vismaapplications/webhooks");
            // The create request is sent as JSON, and the server's reply is deserialized into
            // WebhookCreateResponse.
            request.Content = GetBodyAsJson(webhook);
            return await ExecuteAsync<WebhookCreateResponse>(request, cancellationToken);
        }

        public async Task DeleteWebhook(Guid id, CancellationToken cancellationToken = default)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, "api/v1/vismaapplications/webhooks?" + nameof(id) + "=" + id);
            await ExecuteAsync(request, cancellationToken);
        }

        public async Task<WebhookSecretResponse> RotateWebhookSecret(Guid id, CancellationToken cancellationToken = default)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/vismaapplications/webhooks/" + id + "/secret/rotate");
            return await ExecuteAsync<WebhookSecretResponse>(request, cancellationToken);
        }
    }
}
