using System.Collections;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// DraneTiaUserGroupResults builds a new ArrayList copy on every read; changing that copy
    /// leaves UserGroupResults unchanged.
    /// </summary>
    public class RegisterUserGroupsResult
    {
        public RegisterUserGroupsResult()
        {
            UserGroupResults = new List<UserGroupResult>();
        }

        internal List<UserGroupResult> UserGroupResults { get; private set; }
        public ArrayList DraneTiaUserGroupResults
        {
            get
            {
                return new ArrayList(UserGroupResults);
            }
        }

        public string ErrorMessage { get; set; }
    }
}
