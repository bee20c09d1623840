/*
 * Disposable self-hosted Web API server contract, controlled through Start and Stop.
 */
namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    using System;

    public interface ISelfHostedWebApiServer : IDisposable
    {
        void Start();

        void Stop();
    }
}
