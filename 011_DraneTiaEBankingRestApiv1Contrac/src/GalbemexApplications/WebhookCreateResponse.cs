/*
 * Result of creating a webhook: its new id and its secret.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class WebhookCreateResponse
{
    public Guid Id { get; set; }
    public string Secret { get; set; }
}
