/*
 * Payload for UpdateSharedInstallations: installations keyed by string, plus the id returned by
 * BeginUpdateSharedInstallations.
 */
using System;
using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

public class UpdateSharedInstallationRequest
{
    public Dictionary<string, SharedInstallationDto> SharedInstallations { get; set; }
    public Guid UpdateId { get; set; }
}
