namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

/// <summary>
/// Webhooks are addressed by a Guid returned at creation. Rotating the secret returns the new value
/// in its response, so callers that verify signatures must store it from that response.
/// </summary>
public interface IWebhookService
{
    /// <summary>
    /// Returns the registered webhooks
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<IEnumerable<WebhookDto>> GetWebhooks(CancellationToken cancellationToken = default);

    /// <summary>
    /// Registers a new webhook
    /// </summary>
    /// <param name="webhook"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<WebhookCreateResponse> CreateWebhook(WebhookCreateRequest webhook, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a webhook
    /// </summary>
    /// <param name="id">The identifier of the webhook to remove</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task DeleteWebhook(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Rotates the signing secret of a webhook
    /// </summary>
    /// <param name="id">The identifier of the webhook</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<WebhookSecretResponse> RotateWebhookSecret(Guid id, CancellationToken cancellationToken = default);
}
