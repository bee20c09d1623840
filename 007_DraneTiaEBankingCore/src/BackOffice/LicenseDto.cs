/*
 * Holds one back-office license record: customer and company identifiers, an active flag, per-bank
 * statement entitlements, payment and direct-debit entitlements, version-check results and the
 * license type. It implements ILicenseDto with settable properties, so code reading through the
 * interface sees the same values. It also adds LicenseKey and SubscriptionNumber, which the
 * interface does not expose.
 */
using DraneTia.EBanking.Core.Licensing;

namespace DraneTia.EBanking.Core.BackOffice
{
    public class LicenseDto : ILicenseDto
    {
        public string LicenseKey { get; set; }
        public string LicenseDescription { get; set; }

        public string CustomerTenantId { get; set; }
        public string CustomerExternalId { get; set; }
        public string CustomerId { get; set; }
        public long CompanyId { get; set; }
        public string CompanyExternalId { get; set; }
        public string LicenseKeyCode { get; set; }
        public string CompanyName { get; set; }
        public bool LicenseActive { get; set; }

        // Bank Statements
        public bool BankStatementRaboLicense { get; set; }
        public bool BankStatementAbnAmroLicense { get; set; }
        public bool BankStatementIngLicense { get; set; }
        public bool BankStatementBunqLicense { get; set; }
        public bool BankStatementTriodosLicense { get; set; }
        public bool BankStatementKnabLicense { get; set; }
        /// <summary>
        /// SNS through BNG default to true, so a new instance grants statement access for these
        /// eight banks until set otherwise, while Rabo through Knab start as false.
        /// </summary>
        public bool BankStatementSnsLicense { get; set; } = true;
        public bool BankStatementAsnLicense { get; set; } = true;
        public bool BankStatementRegiobankLicense { get; set; } = true;
        public bool BankStatementVanLanschotLicense { get; set; } = true;
        public bool BankStatementSwanLicense { get; set; } = true;
        public bool BankStatementN26License { get; set; } = true;
        public bool BankStatementRevolutLicense { get; set; } = true;
        public bool BankStatementBngLicense { get; set; } = true;

        // Payment
        public bool PaymentLicense { get; set; }
        public bool DirectDebitLicense { get; set; }

        // Bank Statements
        public bool BankStatementVersionCorrect { get; set; }
        public bool FullBankStatementVersionCorrect { get; set; }

        // Payment and Debit
        public bool PaymentDebitVersionCorrect { get; set; }

        /// <summary>
        /// Without an initializer this starts as NotSupported, the enum's zero value, until a
        /// caller assigns a real license type.
        /// </summary>
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// Only used in Accounting Objects / License.
        /// </summary>
        public string SubscriptionNumber { get; set; }
    }
}
