namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Result of the customerinformation endpoint; the version feeds CanConnect's minimum check.
    /// </summary>
    public class CustomerInformation
    {
        /// <summary>
        /// Gets or sets the communication service version.
        /// </summary>
        public string CommunicationServiceVersion { get; set; }

        /// <summary>
        /// Gets or sets the certificate data.
        /// </summary>
        public string CertificateData { get; set; }
    }
}
