/*
 * Carries a license key's descriptive data and its per-bank statement flags, payment and direct
 * debit flags, version checks, license type and subscription number.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

public class LicenseDto
{
    public string LicenseKey { get; set; }

    public string LicenseDescription { get; set; }

    public string CompanyName { get; set; }

    public bool LicenseActive { get; set; }

    public bool BankStatementRaboLicense { get; set; }

    public bool BankStatementAbnAmroLicense { get; set; }

    public bool BankStatementIngLicense { get; set; }

    public bool BankStatementBunqLicense { get; set; }

    public bool BankStatementTriodosLicense { get; set; }

    public bool BankStatementKnabLicense { get; set; }

    /// <summary>
    /// The statement flags from Sns through Bng start as true, while the flags above start as
    /// false, so a new instance grants these banks until they are cleared.
    /// </summary>
    public bool BankStatementSnsLicense { get; set; } = true;

    public bool BankStatementAsnLicense { get; set; } = true;

    public bool BankStatementRegiobankLicense { get; set; } = true;

    public bool BankStatementVanLanschotLicense { get; set; } = true;

    public bool BankStatementSwanLicense { get; set; } = true;

    public bool BankStatementN26License { get; set; } = true;

    public bool BankStatementRevolutLicense { get; set; } = true;

    public bool BankStatementBngLicense { get; set; } = true;

    public bool PaymentLicense { get; set; }

    public bool DirectDebitLicense { get; set; }

    public bool BankStatementVersionCorrect { get; set; }

    public bool FullBankStatementVersionCorrect { get; set; }

    public bool PaymentDebitVersionCorrect { get; set; }

    /// <summary>
    /// A LicenseType value can combine several flag bits; see LicenseType.
    /// </summary>
    public LicenseType LicenseType { get; set; }

    public string SubscriptionNumber { get; set; }
}
