/*
 * Portal user record returned by both registered-user queries in DraneTiaWebClient.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class RegisteredWebUser
    {
        public string DraneTiaUserName { get; set; }
        public string EmailAddress { get; set; }
    }
}
