/*
 * Read-side contract for a license record: identifiers, active state, per-bank statement
 * entitlements, payment flags, version checks and license type. Most members are get-only, but the
 * statement flags from Triodos onward, and BNG, also have setters, so code holding only the
 * interface can change those entitlements.
 */
namespace DraneTia.EBanking.Core.Licensing
{
    public interface ILicenseDto
    {
        string LicenseDescription { get; }
        string CustomerTenantId { get; }
        string CustomerExternalId { get; }
        string CustomerId { get; }
        long CompanyId { get; }
        string CompanyExternalId { get; }
        string LicenseKeyCode { get; }
        string CompanyName { get; }
        bool LicenseActive { get; }

        // Bank Statements
        bool BankStatementRaboLicense { get; }
        bool BankStatementAbnAmroLicense { get; }
        bool BankStatementIngLicense { get; }
        bool BankStatementBunqLicense { get; }
        /// <summary>
        /// From here down to Revolut, implementers must expose setters; LicenseDto meets this with
        /// auto-properties.
        /// </summary>
        bool BankStatementTriodosLicense { get; set; }
        bool BankStatementKnabLicense { get; set; }
        bool BankStatementSnsLicense { get; set; }
        bool BankStatementAsnLicense { get; set; }
        bool BankStatementRegiobankLicense { get; set; }
        bool BankStatementVanLanschotLicense { get; set; }
        bool BankStatementSwanLicense { get; set; }
        bool BankStatementN26License { get; set; }
        bool BankStatementRevolutLicense { get; set; }

        bool PaymentLicense { get; }
        bool DirectDebitLicense { get; }

        // Bank Statements
        bool BankStatementVersionCorrect { get; }
        bool FullBankStatementVersionCorrect { get; }

        // Payment and Debit
        bool PaymentDebitVersionCorrect { get; }

        /// <summary>
        /// Only used when called with license key.
        /// </summary>
        LicenseType LicenseType { get; }
        /// <summary>
        /// BNG sits apart from the other bank flags but is settable like them.
        /// </summary>
        bool BankStatementBngLicense { get; set; }
    }
}
