/*
 * Client contract for shared installations: get identity bytes for a Guid, or list installations
 * matching a string; disposable.
 */
using DraneTia.EBanking.WebServices.Contracts_2013_01;
using System.Collections.Generic;

namespace DraneTia.EBanking.ServiceClient
{
    public interface ISharedInstallationService : System.IDisposable
    {
        byte[] CreateSharedInstallationIdentity(System.Guid sharedInstallationId);
        IEnumerable<SharedInstallation> GetMatchingInstallations(string match);
    }
}
