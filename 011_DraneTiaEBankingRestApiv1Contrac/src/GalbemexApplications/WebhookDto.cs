/*
 * A registered webhook: its id, type and target URL, without the secret.
 */
using System;
using DraneTia.EBanking.Core.GalbemexApplications;

namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class WebhookDto
{
    public Guid Id { get; set; }
    public WebhookType WebhookType { get; set; }
    public string Url { get; set; }
}
