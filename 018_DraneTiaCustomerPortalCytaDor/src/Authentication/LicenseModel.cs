/*
 * Carries the license fields that AuthenticationService serializes as the JSON body of its
 * authenticate request to obtain a token.
 */
namespace DraneTia.CustomerPortal.CytaDor.Authentication
{
    public class LicenseModel
    {
        public string SelectedDraneTiaVersion { get; set; }
        public string LicenseName { get; set; }
        public string SerialNumber { get; set; }
        public string ModuleData1 { get; set; }
        public string ModuleData2 { get; set; }
        public string ModuleData3 { get; set; }
        public string Checksum { get; set; }
    }
}
