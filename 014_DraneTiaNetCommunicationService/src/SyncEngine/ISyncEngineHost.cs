/*
 * Disposable sync engine host contract: it is started and stopped, reports whether it is started,
 * takes received integration messages, registers types per company and processes restore or sync
 * changes into a string result.
 */
namespace DraneTia.Net.CommunicationService.SyncEngine
{
    using System;

    using Galbemex.Services.OPGateway.Shared;
    using Galbemex.SyncEngine.Changesets;
    using Galbemex.SyncEngine.Host.Data;

    public interface ISyncEngineHost : IDisposable
    {
        bool IsStarted { get; }

        void Start();

        void Stop();

        void ProcessReceivedMdmMessage(IntegrationMessage message);

        void RegisterType(Company company, string type);

        string Process(Company company, RestoreChange change);

        string Process(Company company, SyncChange[] changes);
    }
}
