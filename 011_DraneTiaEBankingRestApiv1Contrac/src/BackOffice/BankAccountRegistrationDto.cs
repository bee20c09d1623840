namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

/// <summary>
/// One bank account registered for a license. Pages of registrations are keyed by the account
/// number, or by the logical timestamp of the last change for the Galbemex-apps license sync.
/// </summary>
public class BankAccountRegistrationDto
{
    public string BankAccountNumber { get; set; }

    public string License { get; set; }

    public Guid RegistrationId { get; set; }

    public ActivationStatus ActivationStatus { get; set; }

    public long Timestamp { get; set; }
}
