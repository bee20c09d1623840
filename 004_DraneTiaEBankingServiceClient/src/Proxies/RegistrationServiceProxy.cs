/*
 * Forwards authentication and license activation to the 2019/05 registration contract without
 * conversion; both methods pass their strings unchanged.
 */
using ContractsRegistration = DraneTia.EBanking.WebServices.Contracts_2019_05.Registration;

namespace DraneTia.EBanking.ServiceClient.Proxies
{
    internal sealed class RegistrationServiceProxy : ServiceProxyBase<ContractsRegistration.IRegistrationService>, IRegistrationService
    {
        #region Implementation of IRegistrationService

        public void Authenticate(string license, string password)
        {
            WebService.Authenticate(license, password);
        }

        public byte[] ActivateLicense(string license)
        {
            // The activation bytes come back from the service untouched.
            return WebService.ActivateLicense(license);
        }

        #endregion
    }
}
