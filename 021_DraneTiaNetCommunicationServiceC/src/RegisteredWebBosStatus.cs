/*
 * HasBosCredentialsInWeb parses this record and returns its HasBosCredentials flag.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class RegisteredWebBosStatus
    {
        public string SerialNumber { get; set; }
        public bool HasBosCredentials { get; set; }
    }
}
