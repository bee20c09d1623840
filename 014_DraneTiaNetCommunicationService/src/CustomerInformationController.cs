namespace DraneTia.Net.CommunicationService
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Security.Cryptography.X509Certificates;
    using System.Web.Http;
    using DraneTia.Net.CommunicationService.OdpMessaging;
    using Newtonsoft.Json;

    /// <summary>
    /// The customer this service is set up for: PUT stores the certificates DraneTia hands it (in
    /// the service's ProgramData folder); GET answers the service version and the certificate,
    /// for the serial number the stored certificate was issued to (400 for another).
    /// </summary>
    public sealed class CustomerInformationController : ApiController
    {
        /// <summary>
        /// CommonApplicationData is one folder for all users of the machine.
        /// </summary>
        public static readonly string ACS_PROGRAMDDATA_FOLDER = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DraneTia", "CommunicationService");

        private static string AcsSettingsFile => Path.Combine(ACS_PROGRAMDDATA_FOLDER, "AcsSettings.json");

        [HttpGet]
        public CustomerInformation GetCustomerInformation(string serialNumber)
        {
            // With no settings file, settings is null, so any non-blank serial number passes and
            // the answer carries no certificate.
            AcsSettings settings = File.Exists(AcsSettingsFile) ? JsonConvert.DeserializeObject<AcsSettings>(File.ReadAllText(AcsSettingsFile)) : null;
            // A blank serial number always gets 400. A stored certificate gets 400 when it names
            // another serial number. With no certificate stored, every non-blank serial number is
            // accepted.
            if (string.IsNullOrWhiteSpace(serialNumber) ||
                (!string.IsNullOrEmpty(settings?.CertificateData) && !IsIssuedTo(settings.CertificateData, serialNumber)))
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.BadRequest,
                    new ErrorData { ErrorMessage = "This communication service is not set up for serial number " + serialNumber + "." }));
            }
            return new CustomerInformation
            {
                CommunicationServiceVersion = typeof(CustomerInformationController).Assembly.GetName().Version.ToString(),
                CertificateData = settings?.CertificateData
            };
        }

        [HttpPut]
        public void UpdateAcsSettings(AcsSettings acsSettings)
        {
            if (acsSettings == null)
            {
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }
            Directory.CreateDirectory(ACS_PROGRAMDDATA_FOLDER);
            // The whole file is replaced, so a PUT without CertificateData clears the stored
            // certificate.
            File.WriteAllText(AcsSettingsFile, JsonConvert.SerializeObject(acsSettings));
        }

        private static bool IsIssuedTo(string certificateData, string serialNumber)
        {
            // Data that is not valid base64 throws FormatException here, and the GET fails.
            using (var certificate = new X509Certificate2(Convert.FromBase64String(certificateData)))
            {
                // The certificate's simple name must equal the serial number, ignoring case:
                // "AB12" matches "ab12".
                return string.Equals(certificate.GetNameInfo(X509NameType.SimpleName, false), serialNumber, StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    public class CustomerInformation
    {
        public string CommunicationServiceVersion { get; set; }

        public string CertificateData { get; set; }
    }

    public class AcsSettings
    {
        public string CertificateData { get; set; }

        public string CertificateDataWeb { get; set; }
    }
}
