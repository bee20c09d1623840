/*
 * Request to create a webhook of a given type that targets a URL.
 */
using DraneTia.EBanking.Core.GalbemexApplications;

namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class WebhookCreateRequest
{
    public WebhookType WebhookType { get; set; }
    public string Url { get; set; }
}
