/*
 * One shared installation: its subscription number, its description and whether it is active.
 */
namespace DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;

public class SharedInstallationDto
{
    public string SubscriptionNumber { get; set; }
    public string Description { get; set; }
    public bool InstallationActive { get; set; }
}
