namespace DraneTia.CustomerPortal.CytaDor.DraneTiaWeb
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Text.Json;
    
    using Galbemex.CustomerPortal.Core;

    using DraneTia.Shared.Utility.DependencyInjection;

    /// <summary>
    /// Class for reading and creating DraneTia Web environments.
    /// </summary>
    [Service]
    internal sealed class DraneTiaWebService : IDraneTiaWebService
    {
        private static readonly JsonSerializerOptions _jsonOptions = new() { PropertyNameCaseInsensitive = true };
        private IRestClientFactory _clientFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTiaWebService"/> class.
        /// </summary>
        /// <param name="clientFactory">The REST client factory to use.</param>
        public DraneTiaWebService(IRestClientFactory clientFactory)
        {
            if (clientFactory == null)
            {
                throw new ArgumentNullException("clientFactory");
            }

            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Reads the DraneTia Web environment information.
        /// </summary>
        /// <param name="settings">The settings to use for this request, including the needed information for the URL.</param>
        /// <param name="accessToken">The authentication token.</param>
        /// <returns>DraneTia Web environment data, or null when no environment is available.</returns>
        public DraneTiaWebEnvironment GetDraneTiaWebEnvironment(RequestSettings settings, string accessToken)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            var client = _clientFactory.CreateRestBaseClient(settings);
            var request = new HttpRequestMessage(HttpMethod.Get, "api/v1/dranetiawebenvironments");

            AddHeaders(request, accessToken);
            var httpResponseMessage = client.Send(request);
            var response = httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            // 404 and 405 both mean no web environment is available, and yield null rather than an
            // error.
            if (httpResponseMessage.StatusCode == HttpStatusCode.NotFound
                || httpResponseMessage.StatusCode == HttpStatusCode.MethodNotAllowed)
            {
                return null!;
            }

            if (httpResponseMessage.StatusCode != HttpStatusCode.OK && httpResponseMessage.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(httpResponseMessage, response, Properties.Resources.DraneTiaWebServiceName);
            }

            // An empty body, as on a 204, yields null; a "null" body also returns null
            // despite the operator.
            if (string.IsNullOrWhiteSpace(response))
            {
                return null!;
            }

            return JsonSerializer.Deserialize<DraneTiaWebEnvironment>(response, _jsonOptions)!;
        }

        /// <summary>
        /// Creates an DraneTia Web environment.
        /// </summary>
        /// <param name="settings">The settings to use for this request, including the needed information for the URL.</param>
        /// <param name="accessToken">The authentication token.</param>
        /// <param name="createDraneTiaWebEnvironmentRequest">The data to send to create an dranetia web environment.</param>
        /// <returns>DraneTia Web environment data.</returns>
        public NewDraneTiaWebEnvironmentData CreateDraneTiaWebEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaWebEnvironmentRequest createDraneTiaWebEnvironmentRequest)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (createDraneTiaWebEnvironmentRequest == null)
            {
                throw new ArgumentNullException("createDraneTiaWebEnvironmentRequest");
            }

            var client = _clientFactory.CreateRestBaseClient(settings);

            var content = JsonSerializer.Serialize(createDraneTiaWebEnvironmentRequest, _jsonOptions);
            var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/dranetiawebenvironments") { Content = new StringContent(content, Encoding.UTF8, "application/json") };

            AddHeaders(request, accessToken);
            var httpResponseMessage = client.Send(request);
            var response = httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            // Creation accepts 200 or 204; a body that is empty yields null.
            if (httpResponseMessage.StatusCode != HttpStatusCode.OK && httpResponseMessage.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(httpResponseMessage, response, Properties.Resources.DraneTiaWebServiceName);
            }

            if (string.IsNullOrWhiteSpace(response))
            {
                return null!;
            }

            var environmentData = JsonSerializer.Deserialize<NewDraneTiaWebEnvironmentData>(response, _jsonOptions);
            return environmentData!;
        }

        private static void AddHeaders(HttpRequestMessage request, string token)
        {
            request.Headers.Add("Authorization", token);
        }
    }
}
