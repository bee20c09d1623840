using System;
using DraneTia.EBanking.Core.Registration;

namespace DraneTia.EBanking.RestApi.v1.Contracts.Registrations;


/// <summary>
/// Galbemex eBanking registration dto
/// </summary>
public class RegistrationDto
{
    /// <summary>
    /// Registration identifier
    /// </summary>
    public Guid RegistrationId { get; set; }

    /// <summary>
    /// Name of the client
    /// </summary>
    public string CompanyName { get; set; }

    /// <summary>
    /// Client blocking status in eBanking
    /// </summary>
    public BlockedStatus BlockedStatus { get; set; }

    /// <summary>
    /// Name of the contact person at client
    /// </summary>
    public string ContactPerson { get; set; }

    /// <summary>
    /// Gender of contact person
    /// </summary>
    public Sex ContactSex { get; set; }

    /// <summary>
    /// Email of contact person
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// The financial entity's identifier as stated in Berlin Group documentation.
    /// http://www.berlin-group.org/_files/ugd/c2914b_8ffe1f7e250a47e3b8f378a54f289ffa.pdf
    /// </summary>
    public string BankId { get; set; }

    /// <summary>
    /// Whether the consent of the client is expirable
    /// </summary>
    public bool ConsentCanExpire { get; set; }

    /// <summary>
    /// The expiry date time of the consent. This value will be null when ConsentCanExpire is set to false.
    /// </summary>
    public DateTime? ConsentExpiryDate { get; set; }
}
