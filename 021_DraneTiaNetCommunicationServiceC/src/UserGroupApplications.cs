using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// The applications (by API key) the users of a user group are allowed to use.
    /// </summary>
    public class UserGroupApplications
    {
        public UserGroupApplications()
        {
            ApiKeys = new List<string>();
        }

        public string UserGroupName { get; set; }
        public List<string> ApiKeys { get; set; }

        public void AddApiKey(string apiKey)
        {
            if (apiKey == null)
            {
                throw new ArgumentNullException(nameof(apiKey));
            }
            ApiKeys.Add(apiKey);
        }
    }
}
