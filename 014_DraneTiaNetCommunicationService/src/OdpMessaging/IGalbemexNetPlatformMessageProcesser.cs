/*
 * Contract for a disposable message processor that is started and stopped explicitly.
 */
namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    using System;

    using Galbemex.Services.OPGateway.Shared;

    public interface IGalbemexNetPlatformMessageProcesser : IDisposable
    {
        void Start();

        void Stop();
    }
}
