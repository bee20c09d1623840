/*
 * An external license plus whether it is currently active.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

public class ExternalLicenseDetails : ExternalLicense
{
    public bool IsActive { get; set; }
}
