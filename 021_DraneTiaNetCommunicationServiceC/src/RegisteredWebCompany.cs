/*
 * Portal company record; GetCompaniesFromWeb copies Code and Description into Company objects.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class RegisteredWebCompany
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
