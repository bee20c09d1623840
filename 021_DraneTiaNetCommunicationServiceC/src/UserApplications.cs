using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// The applications (by API key) a user is specifically allowed to use.
    /// </summary>
    public class UserApplications
    {
        public UserApplications()
        {
            ApiKeys = new List<string>();
        }

        public string DraneTiaUserName { get; set; }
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
