namespace DraneTia.CustomerPortal.CytaDor.Authentication
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Text.Json;

    using Galbemex.CustomerPortal.Core;

    using Shared.Utility.DependencyInjection;
    
    /// <summary>
    /// Class for authenticating.
    /// </summary>
    [Service]
    internal sealed class AuthenticationService : IAuthenticationService
    {
        private static readonly JsonSerializerOptions _jsonOptions = new() { PropertyNameCaseInsensitive = true };
        private IRestClientFactory _clientFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationService"/> class.
        /// </summary>
        /// <param name="clientFactory">The REST client factory to use.</param>
        public AuthenticationService(IRestClientFactory clientFactory)
        {
            if (clientFactory == null)
            {
                throw new ArgumentNullException("clientFactory");
            }

            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Gets the authentication token.
        /// </summary>
        /// <param name="settings">The settings defining the CustomerPortal URL and network setup.</param>
        /// <param name="license">The license to authenticate.</param>
        /// <returns>A string holding the authentication token.</returns>
        /// <exception cref="ArgumentNullException">Thrown when required values are not set, i.e. null.</exception>
        /// <exception cref="CustomerPortalException">If a web service call failed.</exception>
        public string GetAuthenticationToken(RequestSettings settings, LicenseModel license)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            var client = _clientFactory.CreateRestBaseClient(settings);

            // A null license serializes to the JSON literal null and is still posted.
            var requestJson = JsonSerializer.Serialize(license, _jsonOptions);
            var content = new StringContent(requestJson, Encoding.UTF8, "application/json");

            var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/authenticate") { Content = content };
            
            // Synchronous send; it blocks the calling thread for up to the configured timeout.
            var response = client.Send(request);
            var responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // The request carries no Authorization header, because this is the call that obtains
            // the token.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(response, responseBody, Properties.Resources.DraneTiaNetServiceName);
            }
            
            // A 204 or empty body makes Deserialize throw JsonException instead of returning a
            // token.
            var authenticationToken = JsonSerializer.Deserialize<ApiToken>(responseBody, _jsonOptions)!;
            return authenticationToken.Token;
        }
    }
}
