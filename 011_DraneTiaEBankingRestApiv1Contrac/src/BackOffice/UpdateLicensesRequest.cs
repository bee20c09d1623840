/*
 * Payload for UpdateLicenses: licenses keyed by string, tagged with the id returned by
 * BeginUpdateLicenses.
 */
using System;
using System.Collections.Generic;

namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

public class UpdateLicensesRequest
{
    public Dictionary<string, LicenseDto> Licenses { get; set; }
    public Guid LicensesUpdateId { get; set; }
}
