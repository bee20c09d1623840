/*
 * License data for external applications: identity, per-bank transaction flags, payment and direct
 * debit flags, and version checks.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class ExternalLicense
{
    public string LicenseKey { get; set; }

    public string LicenseDescription { get; set; }

    public string CompanyName { get; set; }

    public bool TransactionsRaboLicense { get; set; }

    public bool TransactionsAbnAmroLicense { get; set; }

    public bool TransactionsIngLicense { get; set; }

    public bool TransactionsBunqLicense { get; set; }

    public bool TransactionsTriodosLicense { get; set; }

    public bool TransactionsKnabLicense { get; set; }

    /// <summary>
    /// The flags from Sns through Bng default to true, while those above default to false, so a new
    /// object grants these banks; unlike LicenseDto, this type has no N26 or Revolut flag.
    /// </summary>
    public bool TransactionsSnsLicense { get; set; } = true;

    public bool TransactionsAsnLicense { get; set; } = true;

    public bool TransactionsRegiobankLicense { get; set; } = true;

    public bool TransactionsVanLanschotLicense { get; set; } = true;

    public bool TransactionsSwanLicense { get; set; } = true;

    public bool TransactionsBngLicense { get; set; } = true;

    public bool PaymentLicense { get; set; }

    public bool DirectDebitLicense { get; set; }

    public bool TransactionsVersionCorrect { get; set; }

    public bool PaymentDebitVersionCorrect { get; set; }
}
