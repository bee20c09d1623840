/*
 * A pre-registration, identified only by its Guid id.
 */
using System;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Registrations;

public class PreRegistration
{
    public Guid Id { get; set; }
}
