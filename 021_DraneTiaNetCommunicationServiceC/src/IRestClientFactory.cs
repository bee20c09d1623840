using System;
using System.Net.Http;

namespace DraneTia.Net.CommunicationService.Client
{
    /// <summary>
    /// Creates the HttpClient each call of the clients sends its requests through.
    /// </summary>
    public interface IRestClientFactory
    {
        HttpClient Create(Uri baseUrl);
    }
}
