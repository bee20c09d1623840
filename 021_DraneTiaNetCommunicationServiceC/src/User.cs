/*
 * User record passed to registration and deregistration. Both require Email and DraneTiaUserName;
 * registration also sends FirstName and LastName, and FullName is never sent.
 */
namespace DraneTia.Net.CommunicationService.Client
{
    public class User
    {
        public string FullName
        {
            get;
            set;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DraneTiaUserName
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }
    }
}
