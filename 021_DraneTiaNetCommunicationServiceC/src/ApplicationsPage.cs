/*
 * Holds a list of Application records together with a HasMoreData flag.
 */
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.Client
{
    public class ApplicationsPage
    {
        public List<Application> Applications { get; set; }
        public bool HasMoreData { get; set; }
    }
}
