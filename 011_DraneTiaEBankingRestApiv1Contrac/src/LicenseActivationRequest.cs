/*
 * The license key and password sent to ActivateLicense.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts;

public class LicenseActivationRequest
{
    public string License { get; set; }

    public string Password { get; set; }
}
