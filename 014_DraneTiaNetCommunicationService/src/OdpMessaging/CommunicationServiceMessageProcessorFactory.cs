using DraneTia.Net.CommunicationService.SyncEngine;
using DraneTia.Shared.Utility.DependencyInjection;

namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    /// <summary>
    /// Factory for creating ICommunicationServiceMessageProcessor instances.
    /// </summary>
    [Service]
    public sealed class CommunicationServiceMessageProcessorFactory : ICommunicationServiceMessageProcessorFactory
    {
        /// <summary>
        /// Creates a new <see cref="ICommunicationServiceMessageProcessor" /> instance.
        /// </summary>
        /// <param name="queueName">The name of the queue that the processor will listen to.</param>
        /// <param name="draneTiaMessageSender">Defines how to send messages to BOS and wait for an answer.</param>
        /// <param name="syncEngineHost">Host for running the sync engine</param>
        /// <returns>A <see cref="ICommunicationServiceMessageProcessor" /> instance.</returns>
        public ICommunicationServiceMessageProcessor CreateCommunicationServiceProcessor(string queueName, IDraneTiaMessageSender draneTiaMessageSender, ISyncEngineHost syncEngineHost)
        {
            // Each call creates a new processor, and its constructor looks up the response queue
            // again.
            return new CommunicationServiceMessageProcessor(queueName, draneTiaMessageSender, syncEngineHost);
        }
    }
}
