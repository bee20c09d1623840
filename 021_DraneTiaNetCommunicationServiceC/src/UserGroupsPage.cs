using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public class UserGroupsPage
    {
        /// <summary>
        /// This is null until set, unlike UserGroupsList. HasMoreData tells whether another page
        /// follows.
        /// </summary>
        public List<UserGroup> UserGroups { get; set; }
        public bool HasMoreData { get; set; }
    }
}
