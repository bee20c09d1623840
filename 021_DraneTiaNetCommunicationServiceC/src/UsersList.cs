using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public sealed class UsersList
    {
        public UsersList()
        {
            Users = new List<User>();
        }

        /// <summary>
        /// The private setter fixes the list instance. Items added through it bypass the null check
        /// in AddUser.
        /// </summary>
        public IList<User> Users { get; private set; }
        public int Count
        {
            get
            {
                return Users.Count;
            }
        }

        public void AddUser(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            Users.Add(user);
        }
    }
}
