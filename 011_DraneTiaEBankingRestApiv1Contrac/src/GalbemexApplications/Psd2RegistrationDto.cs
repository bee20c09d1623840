using System;
using DraneTia.EBanking.Core.Registration;

namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;


/// <summary>
/// One client registration. ConsentExpiryDate is null when the consent cannot expire. Between that
/// time and now the consent feature stays fixed, so a synchronisation does not see it change.
/// </summary>
public class Psd2RegistrationDto
{
    public Guid RegistrationId { get; set; }

    public string License { get; set; }

    public string CompanyName { get; set; }

    public BlockedStatus BlockedStatus { get; set; }

    public string ContactPerson { get; set; }

    public Sex ContactSex { get; set; }

    public string Email { get; set; }

    /// <summary>
    /// The financial entity's identifier as stated in Berlin Group documentation.
    /// http://www.berlin-group.org/_files/ugd/c2914b_8ffe1f7e250a47e3b8f378a54f289ffa.pdf
    /// </summary>
    public string BankId { get; set; }

    /// <summary>
    /// An appointed date-time when the user consent feature has changed.
    /// Between the appointed time and now the consent feature will not change to avoid property changes during a synchronization.
    /// Can be null when contractor consent can not expire.
    /// </summary>
    public DateTime? ConsentExpiryDate { get; set; }
}
