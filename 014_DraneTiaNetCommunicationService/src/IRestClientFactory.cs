/*
 * Creates a REST client for a given base URL.
 */
using System;
using RestSharp;

namespace DraneTia.Net.CommunicationService
{
    public interface IRestClientFactory
    {
        IRestClient Create(Uri baseUrl);
    }
}
