namespace DraneTia.Infoline.RedirectorClient
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Holds details for retrieving a specific license.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LicenseRequest
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.LicenseRequest" /> class.
        /// </summary>
        public LicenseRequest()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the requested page.
        /// </summary>
        /// <value>The requested page.</value>
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets the requested rows per page.
        /// </summary>
        /// <value>The rows.</value>
        public int Rows { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the secret.
        /// </summary>
        /// <value>The secret.</value>
        public string Secret { get; set; }

        /// <summary>
        /// Gets or sets the serial number for which to get the client usage logs.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber { get; set; }
        #endregion
    }
}
