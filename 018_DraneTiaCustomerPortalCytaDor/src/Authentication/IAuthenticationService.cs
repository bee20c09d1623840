/*
 * Contract for getting an authentication token from request settings and a license.
 */
namespace DraneTia.CustomerPortal.CytaDor.Authentication
{
    internal interface IAuthenticationService
    {
        string GetAuthenticationToken(RequestSettings settings, LicenseModel license);
    }
}
