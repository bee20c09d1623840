namespace DraneTia.CustomerPortal.CytaDor.PrimaryContact
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Text.Json;

    using DraneTia.Shared.Utility.DependencyInjection;

    /// <summary>
    /// Class for reading and saving the primary contact.
    /// </summary>
    [Service]
    public sealed class PrimaryContactService : IPrimaryContactService
    {
        /// <summary>
        /// Case-insensitive binding is also applied on serialization here, though it only affects
        /// reading.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new() { PropertyNameCaseInsensitive = true };
        private IRestClientFactory _clientFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimaryContactService"/> class.
        /// </summary>
        /// <param name="clientFactory">The REST client factory to use.</param>
        public PrimaryContactService(IRestClientFactory clientFactory)
        {
            if (clientFactory == null)
            {
                throw new ArgumentNullException("clientFactory");
            }

            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Gets the primary contact informaition.
        /// </summary>
        /// <param name="settings">The settings to use for this request, including the needed information for the URL.</param>
        /// <param name="accessToken">The token used for authentication.</param>
        /// <returns>The primary contact information of the logged in user.</returns>
        public PrimaryContactModel GetPrimaryContact(RequestSettings settings, string accessToken)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // A null or empty token is rejected before any request is built.
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken is mandatory");
            }

            var client = _clientFactory.CreateRestBaseClient(settings);
            var request = new HttpRequestMessage(HttpMethod.Get, "api/v1/primarycontact");

            AddHeaders(request, accessToken);
            var httpResponseMessage = client.Send(request);
            var response = httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            // Only 200 and 204 count as success; anything else throws through ErrorHandler.
            if (httpResponseMessage.StatusCode != HttpStatusCode.OK && httpResponseMessage.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(httpResponseMessage, response, Properties.Resources.GalbemexNetServiceName);
            }

            // 204 or an empty body gives an empty model rather than null, so callers always
            // receive an object.
            if (string.IsNullOrEmpty(response))
            {
                return new PrimaryContactModel();
            }
            
            // A JSON "null" body deserializes to null and is also mapped to an empty model.
            var contact = JsonSerializer.Deserialize<PrimaryContactModel>(response, _jsonOptions);
            if (contact == null)
            {
                return new PrimaryContactModel();
            }
            return contact;
        }

        /// <summary>
        /// Sets the primary contact informaition.
        /// </summary>
        /// <param name="settings">The settings to use for this request, including the needed information for the URL.</param>
        /// <param name="accessToken">The token used for authentication.</param>
        /// <param name="contact">The primary contact information to save to the user information.</param>
        /// <returns>True if the primary contact information successfully got saved; otherwise haven't been saved.</returns>
        public bool SetPrimaryContact(RequestSettings settings, string accessToken, PrimaryContactModel contact)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken is mandatory");
            }

            var client = _clientFactory.CreateRestBaseClient(settings);

            //ConfirmEmailAddress is currently always EmailAddress - to reduce data errors 
            contact.ConfirmEmailAddress = contact.EmailAddress;

            var content = JsonSerializer.Serialize(contact, _jsonOptions);
            var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/primarycontact") { Content = new StringContent(content, Encoding.UTF8, "application/json") };

            AddHeaders(request, accessToken);

            var httpResponseMessage = client.Send(request);
            var response = httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (httpResponseMessage.StatusCode != HttpStatusCode.OK && httpResponseMessage.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(httpResponseMessage, response, Properties.Resources.GalbemexNetServiceName);
            }

            // Failures throw instead of returning false, so this only ever returns true.
            return true;
        }

        private static void AddHeaders(HttpRequestMessage request, string token)
        {
            // The token is sent as the raw Authorization value with no scheme prefix added.
            request.Headers.Add("Authorization", token);
        }
    }
}
