/*
 * Holds the base address that CustomerPortalClientCore reads, and a RequestTimeout string.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class RequestSettings
    {
        public string AcsBaseAddress { get; set; }
        public string RequestTimeout { get; set; } 
    }
}
