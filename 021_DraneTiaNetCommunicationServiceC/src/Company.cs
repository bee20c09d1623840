using System;
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// DraneTiaUserNames starts empty instead of null, so Add and serialization always find a
    /// list.
    /// </summary>
    public class Company
    {
        public Company()
        {
            DraneTiaUserNames = new List<string>();
        }

        public string Code { get; set; }
        public string Description { get; set; }
        public bool IsGo { get; set; }
        /// <summary>
        /// The setter can replace the list with null, after which AddDraneTiaUserName fails.
        /// </summary>
        public List<string> DraneTiaUserNames { get; set; }

        public void AddDraneTiaUserName(string draneTiaUserName)
        {
            if (draneTiaUserName == null)
            {
                throw new ArgumentNullException(nameof(draneTiaUserName));
            }
            DraneTiaUserNames.Add(draneTiaUserName);
        }
    }
}
