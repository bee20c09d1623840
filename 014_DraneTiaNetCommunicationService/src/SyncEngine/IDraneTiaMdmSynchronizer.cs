/*
 * Disposable synchronizer contract with start, stop and an on-demand synchronization trigger.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine
{
    using System;

    public interface IDraneTiaMdmSynchronizer : IDisposable
    {
        void Start();

        void Stop();

        void TriggerSynchronization();
    }
}
