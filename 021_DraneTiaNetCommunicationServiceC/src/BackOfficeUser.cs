/*
 * Name and password pair that RegisterBackOfficeUserInWeb requires to be non-blank before sending.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class BackOfficeUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }
}
