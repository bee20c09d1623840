using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Text.Json;
using DraneTia.Net.CytaDorApiClient;

namespace DraneTia.DraneTiaGo.InformationProviderClient
{
    /// <summary>
    /// Holds no state or behaviour; the REST calls are all made by DraneTiaNetService.
    /// </summary>
    internal class DraneTiaNetApiClient
    {
        public DraneTiaNetApiClient()
        {
        }
    }
}
