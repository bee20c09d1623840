namespace DraneTia.Net.CommunicationService.DataStorage
{
    /// <summary>
    /// The response to return when creating a new certificate.
    /// </summary>
    public class CertificateResponse
    {
        /// <summary>
        /// The certificate data.
        /// </summary>
        public string OPGCertificate { get; set; }

        /// <summary>
        /// The id of the new certificate.
        /// </summary>
        public string OPGID { get; set; }
    }
}
