/*
 * Request for the Brisavio ActivateLicense call, carrying only the license key.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts;

public class BrisavioLicenseActivationRequest
{
    public string License { get; set; }
}
