/*
 * Plain data holder for one changed company, filled from a CHANGEDCOMPANY element of the
 * changed-companies response.
 */
using System.Collections.Generic;

namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public class MdmCompany
    {
        public string CountryCode { get; set; }
        public string OrganizationNumber { get; set; }
        public IEnumerable<string> MasterDataTypes { get; set; }
    }
}
