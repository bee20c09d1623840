/*
 * Per-company process tracking contract: reset a company, add running process ids, apply
 * notification updates and read back a status notification.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine
{
    using Galbemex.SyncEngine.Host.Data;

    public interface ISyncEngineProcessMonitor
    {
        void ResetCompany(Company company);

        void AddRunningProcessForCompany(Company company, string processId);

        void UpdateStatusOfProcess(Company company, Notification notification);

        Notification GetStatusOfCompany(Company company);
    }
}
