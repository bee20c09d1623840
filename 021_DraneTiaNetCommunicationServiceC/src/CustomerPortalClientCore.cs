/*
 * Shared request plumbing for DraneTiaWebClient. CreateClient turns RequestSettings into an
 * HttpClient through the injected factory, and the caller passes that client to one of the
 * GetOrThrow, PostOrThrow, PutOrThrow or DeleteOrThrow helpers. Each helper checks its arguments,
 * sends one blocking JSON request, reads the body and hands the response to EnsureSuccess.
 * EnsureSuccess lets 200 and 204 through; for any other status it goes through
 * CommunicationServiceClient.HandleError and prefixes the thrown message with the caller's
 * operation description. Bodies are serialized and responses parsed with
 * CommunicationServiceClient.JsonOptions.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace DraneTia.Net.CommunicationService.Client
{
    internal sealed class CustomerPortalClientCore
    {
        private readonly IRestClientFactory _restClientFactory;

        /// <summary>
        /// The null check here means CreateClient can use the factory without checking it again.
        /// </summary>
        public CustomerPortalClientCore(IRestClientFactory restClientFactory)
        {
            _restClientFactory = restClientFactory ?? throw new ArgumentNullException(nameof(restClientFactory));
        }

        /// <summary>
        /// Only AcsBaseAddress is read. An address that passes the whitespace check but is relative
        /// or malformed still fails in the Uri constructor.
        /// </summary>
        public HttpClient CreateClient(RequestSettings requestSettings)
        {
            if (requestSettings == null)
            {
                throw new ArgumentNullException(nameof(requestSettings));
            }
            if (string.IsNullOrWhiteSpace(requestSettings.AcsBaseAddress))
            {
                throw new ArgumentException("ACS base address cannot be null or whitespace.", nameof(requestSettings));
            }

            return _restClientFactory.Create(new Uri(requestSettings.AcsBaseAddress));
        }

        /// <summary>
        /// The status is checked before parsing, so an error body never reaches Deserialize.
        /// </summary>
        public T GetOrThrow<T>(HttpClient client, string relativeUri, string operationDescription)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }
            if (string.IsNullOrWhiteSpace(relativeUri))
            {
                throw new ArgumentException("Relative URI cannot be null or whitespace.", nameof(relativeUri));
            }
            if (string.IsNullOrWhiteSpace(operationDescription))
            {
                throw new ArgumentException("Operation description cannot be null or whitespace.", nameof(operationDescription));
            }

            var response = client.GetAsync(relativeUri).GetAwaiter().GetResult();
            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            EnsureSuccess(response, content, operationDescription);
            // A 204 leaves content empty, and Deserialize throws JsonException on an empty string.
            // A literal JSON null returns null, which the DraneTiaWebClient readers turn into
            // empty results or false.
            return JsonSerializer.Deserialize<T>(content, CommunicationServiceClient.JsonOptions);
        }

        public void PostOrThrow(HttpClient client, string relativeUri, object body, string operationDescription)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }
            if (string.IsNullOrWhiteSpace(relativeUri))
            {
                throw new ArgumentException("Relative URI cannot be null or whitespace.", nameof(relativeUri));
            }
            if (string.IsNullOrWhiteSpace(operationDescription))
            {
                throw new ArgumentException("Operation description cannot be null or whitespace.", nameof(operationDescription));
            }

            // Anonymous bodies keep their lower-case member names as written, because JsonOptions
            // has no naming policy. A null body is sent as the JSON literal null.
            var json = JsonSerializer.Serialize(body, CommunicationServiceClient.JsonOptions);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            var response = client.PostAsync(relativeUri, content).GetAwaiter().GetResult();
            var responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            EnsureSuccess(response, responseContent, operationDescription);
        }

        public void PutOrThrow(HttpClient client, string relativeUri, object body, string operationDescription)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }
            if (string.IsNullOrWhiteSpace(relativeUri))
            {
                throw new ArgumentException("Relative URI cannot be null or whitespace.", nameof(relativeUri));
            }
            if (string.IsNullOrWhiteSpace(operationDescription))
            {
                throw new ArgumentException("Operation description cannot be null or whitespace.", nameof(operationDescription));
            }

            var json = JsonSerializer.Serialize(body, CommunicationServiceClient.JsonOptions);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            var response = client.PutAsync(relativeUri, content).GetAwaiter().GetResult();
            var responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            EnsureSuccess(response, responseContent, operationDescription);
        }

        public void DeleteOrThrow(HttpClient client, string relativeUri, object body, string operationDescription)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }
            if (string.IsNullOrWhiteSpace(relativeUri))
            {
                throw new ArgumentException("Relative URI cannot be null or whitespace.", nameof(relativeUri));
            }
            if (string.IsNullOrWhiteSpace(operationDescription))
            {
                throw new ArgumentException("Operation description cannot be null or whitespace.", nameof(operationDescription));
            }

            var json = JsonSerializer.Serialize(body, CommunicationServiceClient.JsonOptions);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // HttpClient.DeleteAsync has no overload that takes content, so a DELETE with a JSON
            // body has to use an explicit HttpRequestMessage and SendAsync.
            var request = new HttpRequestMessage(HttpMethod.Delete, relativeUri)
            {
                Content = content,
            };
            var response = client.SendAsync(request).GetAwaiter().GetResult();
            var responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            EnsureSuccess(response, responseContent, operationDescription);
        }

        /// <summary>
        /// Only 200 and 204 pass. Every other status, including other 2xx codes such as 201, is
        /// treated as a failure.
        /// </summary>
        private static void EnsureSuccess(HttpResponseMessage response, string content, string operationDescription)
        {
            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                // Combine operation context with the underlying error details.
                try
                {
                    // HandleError throws on every path, so for a failing response the catch below
                    // always runs. With status 0 its message is empty, and the result is the
                    // description followed by a single space.
                    CommunicationServiceClient.HandleError(response, content);
                }
                catch (CommunicationServiceException ex)
                {
                    // The wrapped message keeps the context, for example "Failed to get companies
                    // from DraneTia Web. NotFound - E1: x". The original exception is not
                    // passed on as the inner exception.
                    throw new CommunicationServiceException(operationDescription + " " + ex.Message);
                }
            }
        }
    }
}
