namespace DraneTia.Net.CommunicationService
{
    using System;
    using DraneTia.Communicator.Requests;

    /// <summary>
    /// The message sender between DraneTia and CommunicationService.
    /// </summary>
    public interface IDraneTiaMessageSender : IDisposable
    {
        /// <summary>
        /// Sends the message to DraneTia.
        /// </summary>
        /// <param name="xmlRequest">XML request to be sent.</param>
        /// <returns>The response from DraneTia (XML-format).</returns>
        string SendMessage(string xmlRequest);

        /// <summary>
        /// Sends the message to DraneTia.
        /// </summary>
        /// <typeparam name="T">Response type.</typeparam>
        /// <param name="xmlRequest">XML request to be sent.</param>
        /// <returns>The response from DraneTia.</returns>
        T SendMessage<T>(RequestBase<T> xmlRequest) where T : ResponseBase;
    }
}
