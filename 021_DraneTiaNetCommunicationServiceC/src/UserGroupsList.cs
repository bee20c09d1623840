using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public sealed class UserGroupsList
    {
        public UserGroupsList()
        {
            UserGroups = new List<UserGroup>();
        }

        /// <summary>
        /// The private setter fixes the list instance. Items added straight through it skip the
        /// null check in AddUserGroup.
        /// </summary>
        public IList<UserGroup> UserGroups { get; private set; }
        public int Count
        {
            get
            {
                return UserGroups.Count;
            }
        }

        public void AddUserGroup(UserGroup userGroup)
        {
            if (userGroup == null)
            {
                throw new ArgumentNullException(nameof(userGroup));
            }
            UserGroups.Add(userGroup);
        }
    }
}
