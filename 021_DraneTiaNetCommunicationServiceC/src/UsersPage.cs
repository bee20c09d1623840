using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public class UsersPage
    {
        /// <summary>
        /// This stays null until assigned; check it before iterating.
        /// </summary>
        public List<User> Users { get; set; }
        public bool HasMoreData { get; set; }
    }
}
