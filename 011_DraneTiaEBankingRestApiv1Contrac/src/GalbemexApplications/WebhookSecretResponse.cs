/*
 * Response that carries only a webhook secret.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class WebhookSecretResponse
{
    public string Secret { get; set; }
}
