/*
 * Holds a list of Company records together with a HasMoreData flag.
 */
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public class CompaniesPage
    {
        public List<Company> Companies { get; set; }
        public bool HasMoreData { get; set; }
    }
}
