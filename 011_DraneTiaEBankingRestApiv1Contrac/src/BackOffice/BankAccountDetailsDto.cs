namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

/// <summary>
/// The details of a bank account number: which license and company registered it, at which bank.
/// </summary>
public class BankAccountDetailsDto
{
    public string BankAccountNumber { get; set; }

    public string License { get; set; }

    public string CompanyName { get; set; }

    public string BankId { get; set; }

    public ActivationStatus ActivationStatus { get; set; }
}
