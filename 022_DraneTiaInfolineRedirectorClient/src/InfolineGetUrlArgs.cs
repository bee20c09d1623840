namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Arguments for the infoline
    /// </summary>
    public sealed class InfolineGetUrlArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineGetUrlArgs" /> class.
        /// </summary>
        public InfolineGetUrlArgs()
        {
            // TosId starts empty rather than null, so Validate passes for callers that never set
            // it; every other string field must be set explicitly.
            this.TosId = string.Empty;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the serial.
        /// </summary>
        /// <value>The serial.</value>
        public string Serial { get; set; }

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        /// <value>The product.</value>
        public string Product { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        public string User { get; set; }

        /// <summary>
        /// Gets or sets the name of the license.
        /// </summary>
        /// <value>The name of the license.</value>
        public string LicenseName { get; set; }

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
        /// Gets or sets the number of auto invoice companies.
        /// </summary>
        /// <value>The number of auto invoice companies.</value>
        public int NumberOfAutoInvoiceCompanies { get; set; }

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
        /// Gets or sets the last use <see cref="RedirectorClient.InfolineGetUrlArgs.LastUseEAccounting" />.
        /// </summary>
        /// <value>The <see cref="RedirectorClient.InfolineGetUrlArgs.LastUseEAccounting" />.</value>
        public DateTime LastUseEAccounting { get; set; }

        /// <summary>
        /// Gets or sets the last use <see cref="RedirectorClient.InfolineGetUrlArgs.LastUseEVerbinding" />.
        /// </summary>
        /// <value>The <see cref="RedirectorClient.InfolineGetUrlArgs.LastUseEVerbinding" />.</value>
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
        /// Gets or sets the tos identifier.
        /// </summary>
        /// <value>The tos identifier.</value>
        public string TosId { get; set; }

        /// <summary>
        /// Gets or sets the tos accepted.
        /// </summary>
        /// <value>The tos accepted.</value>
        public DateTime TosAccepted { get; set; }

        /// <summary>
        /// Gets a value indicating whether ACS is available.
        /// </summary>
        /// <value><c>true</c> if ACS is available; otherwise, <c>false</c>.</value>
        public bool AcsAvailable { get; set; }

        /// <summary>
        /// Gets a value indicating whether if in preview mode.
        /// </summary>
        /// <value><c>true</c> if in preview mode; otherwise, <c>false</c>.</value>
        public bool Previewmode { get; set; }

        /// <summary>
        /// Gets a value indicating whether dark mode is enabled.
        /// </summary>
        /// <value><c>true</c> if dark mode is enabled; otherwise, <c>false</c>.</value>
        public bool DarkMode { get; set; }

        /// <summary>
        /// Gets or sets the installation identifier.
        /// </summary>
        /// <value>The installation identifier.</value>  
        public string InstallationId { get; set; }

        /// <summary>
        /// Gets or sets the number of active administrations.
        /// </summary>
        /// <value>The number of active administrations.</value>
        public int NumberOfActiveAdministrations { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Serial</exception>
        /// <exception cref="System.ArgumentNullException">Product</exception>
        /// <exception cref="System.ArgumentNullException">Version</exception>
        /// <exception cref="System.ArgumentNullException">Language</exception>
        /// <exception cref="System.ArgumentNullException">User</exception>
        /// <exception cref="System.ArgumentNullException">LicenseName</exception>
        /// <exception cref="System.ArgumentNullException">Vendors</exception>
        /// <exception cref="System.ArgumentNullException">OfficeVersion</exception>
        /// <exception cref="System.ArgumentNullException">TosId</exception>
        public void Validate()
        {
            #region Blocks
            // Only strings are checked, and only for null; empty strings pass and go into the link
            // as empty values. Numbers, dates and flags go into the link unchecked, so a DateTime
            // left unset is sent as its default date. InstallationId is not checked and a null
            // there becomes an empty value. Fields are checked in the order listed, and the first
            // null one found is the one named in the exception.
            if (this.Serial == null)
            {
                throw new ArgumentNullException("Serial");
            }

            if (this.Product == null)
            {
                throw new ArgumentNullException("Product");
            }

            if (this.Version == null)
            {
                throw new ArgumentNullException("Version");
            }

            if (this.Language == null)
            {
                throw new ArgumentNullException("Language");
            }

            if (this.User == null)
            {
                throw new ArgumentNullException("User");
            }

            if (this.LicenseName == null)
            {
                throw new ArgumentNullException("LicenseName");
            }

            if (this.Vendors == null)
            {
                throw new ArgumentNullException("Vendors");
            }

            if (this.OfficeVersion == null)
            {
                throw new ArgumentNullException("OfficeVersion");
            }

            if (this.TosId == null)
            {
                throw new ArgumentNullException("TosId");
            }
            #endregion
        }
        #endregion
    }
}
