/*
 * Response contract holding an activation key and an instance URI as strings.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine.Requests
{
    public interface IVlsLicenseInformationResponse
    {
        string ActivationKey { get; }

        string InstanceUri { get; }
    }
}
