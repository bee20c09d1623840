/*
 * Request to block a client, naming the license and the registration id.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Registrations;

public class BlockClientRequest
{
    public string License { get; set; }

    public Guid RegistrationId { get; set; }
}
