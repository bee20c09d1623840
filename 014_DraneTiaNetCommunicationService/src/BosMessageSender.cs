namespace DraneTia.Net.CommunicationService
{
    using System;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Communicator.Requests;

    /// <summary>
    /// Carries the service's requests to DraneTia (BOS) through the communicator of its script
    /// folder: requests built on a NoCommunicator are executed through it.
    /// </summary>
    public sealed class BosMessageSender : IDraneTiaMessageSender
    {
        private FileCommunicator _communicator;

        public BosMessageSender(FileCommunicator communicator)
        {
            _communicator = communicator ?? throw new ArgumentNullException(nameof(communicator));
        }

        public string SendMessage(string xmlRequest)
        {
            return _communicator.Execute(xmlRequest);
        }

        public T SendMessage<T>(RequestBase<T> xmlRequest) where T : ResponseBase
        {
            if (xmlRequest == null)
            {
                throw new ArgumentNullException(nameof(xmlRequest));
            }
            xmlRequest.Communicator = _communicator;
            return xmlRequest.Execute();
        }

        public void Dispose()
        {
            _communicator?.Dispose();
            _communicator = null;
        }
    }
}
