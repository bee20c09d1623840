/*
 * Response contract exposing the companies reported as changed.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    using System.Collections.Generic;

    public interface IMdmChangedCompaniesResponse
    {
        IEnumerable<MdmCompany> ChangedCompanies { get; }
    }
}
