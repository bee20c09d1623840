namespace DraneTia.Infoline.RedirectorClient.DataEntities
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// A client usage log.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ClientUsageLog
    {
        #region Properties

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the log date time.
        /// </summary>
        /// <value>The log date time.</value>
        public DateTime LogDateTime { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the number of administrations.
        /// </summary>
        /// <value>The number of administrations.</value>
        public int NumberOfAdministrations { get; set; }

        /// <summary>
        /// Gets or sets the vendors.
        /// </summary>
        /// <value>The vendors.</value>
        public string Vendors { get; set; }

        /// <summary>
        /// Gets or sets the office version.
        /// </summary>
        /// <value>The office version.</value>
        public string OfficeVersion { get; set; }

        /// <summary>
        /// Gets or sets the number of financial overview companies.
        /// </summary>
        /// <value>The number of financial overview companies.</value>
        public int NumberOfFinancialOverviewCompanies { get; set; }

        /// <summary>
        /// Gets or sets the number of e accounting companies.
        /// </summary>
        /// <value>The number of e accounting companies.</value>
        public int NumberOfEAccountingCompanies { get; set; }

        /// <summary>
        /// Gets or sets the number of e-verbinding companies.
        /// </summary>
        /// <value>The number of e-verbinding companies.</value>
        public int NumberOfEVerbindingCompanies { get; set; }

        /// <summary>
        /// Gets or sets the last use advisor.
        /// </summary>
        /// <value>The last use advisor.</value>
        public DateTime LastUseAdvisor { get; set; }

        /// <summary>
        /// Gets or sets the last use financial overview.
        /// </summary>
        /// <value>The last use financial overview.</value>
        public DateTime LastUseFinancialOverview { get; set; }

        /// <summary>
        /// Gets or sets the last use <see cref="DataEntities.ClientUsageLog.LastUseEAccounting" />.
        /// </summary>
        /// <value>The <see cref="DataEntities.ClientUsageLog.LastUseEAccounting" />.</value>
        public DateTime LastUseEAccounting { get; set; }

        /// <summary>
        /// Gets or sets the last use <see cref="DataEntities.ClientUsageLog.LastUseEVerbinding" />.
        /// </summary>
        /// <value>The <see cref="DataEntities.ClientUsageLog.LastUseEVerbinding" />.</value>
        public DateTime LastUseEVerbinding { get; set; }

        /// <summary>
        /// Gets a value indicating whether infoline is inactive.
        /// </summary>
        /// <value><c>true</c> if infoline inactive; otherwise, <c>false</c>.</value>
        public bool InfolineInactive { get; set; }

        /// <summary>
        /// Gets or sets the number of Processed invoices.
        /// </summary>
        /// <value>The number of Processed invoices.</value>
        public int NumberOfProcessedInvoices { get; set; }

        /// <summary>
        /// Gets a value indicating whether ACS is available.
        /// </summary>
        /// <value>A value for indicating whether ACS is available or not.</value>
        public bool AcsAvailable { get; set; }

        /// <summary>
        /// Gets or sets the ToS accepted.
        /// </summary>
        /// <value>The ToS accepted.</value>
        public DateTime TosAccepted { get; set; }

        /// <summary>
        /// Gets or sets the ToS identifier.
        /// </summary>
        /// <value>The ToS identifier.</value>
        public string TosId { get; set; }

        /// <summary>
        /// Gets or sets the number of auto invoice companies.
        /// </summary>
        /// <value>The number of auto invoice companies.</value>
        public int NumberOfAutoInvoiceCompanies { get; set; }

        /// <summary>
        /// Gets or sets the number of active administrations.
        /// </summary>
        /// <value>The number of active administrations.</value>
        public int NumberOfActiveAdministrations { get; set; }
        #endregion
    }
}
