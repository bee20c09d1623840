using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// DraneTiaUserResults returns a fresh ArrayList copy each time it is read.
    /// </summary>
    public class RegisterUsersResult
    {
        public RegisterUsersResult()
        {
            UserResults = new List<UserResult>();
        }

        internal List<UserResult> UserResults { get; private set; }
        public ArrayList DraneTiaUserResults
        {
            get
            {
                return new ArrayList(UserResults);
            }
        }

        public string ErrorMessage { get; set; }
    }
}
