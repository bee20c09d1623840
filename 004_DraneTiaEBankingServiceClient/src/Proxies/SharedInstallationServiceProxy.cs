/*
 * Adapts the Contracts_2013_01 service contract to the client interface of the same name: each
 * method hands its argument straight to the base class's WebService and returns that result
 * unchanged.
 */
using DraneTia.EBanking.WebServices.Contracts_2013_01;
using System.Collections.Generic;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class SharedInstallationServiceProxy : ServiceProxyBase<DraneTia.EBanking.WebServices.Contracts_2013_01.ISharedInstallationService>,
                                                             ServiceClient.ISharedInstallationService
    {
        public byte[] CreateSharedInstallationIdentity(System.Guid sharedInstallationId)
        {
            return WebService.CreateSharedInstallationIdentity(sharedInstallationId);
        }

        /// <summary>
        /// The match string is not checked or filtered here.
        /// </summary>
        public IEnumerable<SharedInstallation> GetMatchingInstallations(string match)
        {
            return WebService.GetMatchingInstallations(match);
        }
    }
}
