namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// PUT body for the customerinformation endpoint; it is serialized with the default property
    /// names, which keep Pascal case.
    /// </summary>
    public class AcsSettings
    {
        /// <summary>
        /// Gets or sets the certificate data.
        /// </summary>
        public string CertificateData { get; set; }

        /// <summary>
        /// Gets or sets the DraneTia Web (New Web) certificate data.
        /// </summary>
        public string CertificateDataWeb { get; set; }
    }
}
