using System.Net.Http;
using DraneTia.CustomerPortal.CytaDor.Properties;

namespace DraneTia.CustomerPortal.CytaDor
{
    /// <summary>
    /// Creates HttpClients that are base for communication with a CustomerPortal REST API.
    /// </summary>
    public interface IRestClientFactory
    {
        /// <summary>
        /// Create an HttpClient that is base for communication with a customer portal REST API.
        /// </summary>
        /// <param name="settings">Customer portal impersonation settings.</param>
        /// <returns>HttpClient.</returns>
        HttpClient CreateRestBaseClient(RequestSettings settings);
    }
}
