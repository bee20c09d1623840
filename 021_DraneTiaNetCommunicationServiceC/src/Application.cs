/*
 * Plain data holder for an application's name, description, API key, website address and logo.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class Application
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ApiKey { get; set; }
        public string WebsiteUri { get; set; }
        public string Logo { get; set; }
    }
}
