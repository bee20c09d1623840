/*
 * Factory contract that builds a message processor bound to a queue name, a message sender and a
 * sync engine host.
 */
namespace DraneTia.Net.CommunicationService.OdpMessaging
{
    using DraneTia.Net.CommunicationService.SyncEngine;

    public interface ICommunicationServiceMessageProcessorFactory
    {
        ICommunicationServiceMessageProcessor CreateCommunicationServiceProcessor(string queueName, IDraneTiaMessageSender draneTiaMessageSender, ISyncEngineHost syncEngineHost);
    }
}
