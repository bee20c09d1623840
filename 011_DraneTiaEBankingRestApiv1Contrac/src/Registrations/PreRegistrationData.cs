using System;
using System.Collections.Generic;
using DraneTia.EBanking.Core.GalbemexApplications;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Registrations;

/// <summary>
/// Galbemex eBanking preregistration data sent by external application to create/update pre-registration
/// </summary>
public class PreRegistrationData
{
    /// <summary>
    /// The type decides which fields are needed. CompanyName is required for the CocNumber and
    /// StatementBankAccount types and is ignored for Psd2. Licenses holds at most one entry.
    /// </summary>
    public PreRegistrationType PreRegistrationType { get; set; }

    /// <summary>
    /// This property currently has a limit of maximum one license.
    /// </summary>
    public IEnumerable<string> Licenses { get; set; }

    public string CocNumber { get; set; }

    public string ContactName { get; set; }

    /// <summary>
    /// Is used as client's name for preregistration fetch output. It is also the bank's account holder.
    /// Required for CocNumber and StatementBankAccount pre-registration types.
    /// Ignored for Psd2 pre-registration type.
    /// </summary>
    public string CompanyName { get; set; }

    public string EmailAddress { get; set; }

    public string PhoneNumber { get; set; }

    public Guid? Psd2RegistrationId { get; set; }

    public Uri RedirectUrl { get; set; }

    public string BankAccountNumber { get; set; }

    public bool? IsSoleProprietary { get; set; }
}
