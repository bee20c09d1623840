using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public class UserGroup
    {
        public UserGroup()
        {
            // The list starts empty so AddConnectedUser works at once. The public setter can still
            // replace it, including with null.
            ConnectedUsers = new List<string>();
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public List<string> ConnectedUsers { get; set; }

        public void AddConnectedUser(string draneTiaUserName)
        {
            // Null names are rejected here, but duplicates and empty strings are not.
            if (draneTiaUserName == null)
            {
                throw new ArgumentNullException(nameof(draneTiaUserName));
            }
            ConnectedUsers.Add(draneTiaUserName);
        }
    }
}
