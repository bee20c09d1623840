/*
 * Calls a REST API synchronously to read and create environment records, fetch a serial and send a
 * validation email. Each public method checks its arguments, gets an HttpClient from the injected
 * factory for the given settings, and builds a request with a relative path. It attaches the
 * access token through AddHeaders, sends the request, and reads the whole body as a string. Status
 * codes other than 200 and 204 go with that body to ErrorHandler.HandleError. The body is then
 * deserialized with the shared case-insensitive JSON options.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using DraneTia.Shared.Utility.DependencyInjection;
using DraneTia.CustomerPortal.CytaDor.Properties;
using Galbemex.CustomerPortal.Core;

namespace DraneTia.CustomerPortal.CytaDor.DraneTiaNet
{
    [Service]
    internal sealed class DraneTiaNetService : IDraneTiaNetService
    {
        /// <summary>
        /// Set only in the constructor and never null afterwards, so the methods use it without
        /// checking.
        /// </summary>
        private IRestClientFactory _clientFactory;

        public DraneTiaNetService(IRestClientFactory clientFactory)
        {
            if (clientFactory == null)
            {
                throw new ArgumentNullException(nameof(clientFactory));
            }

            _clientFactory = clientFactory;
        }
        /// <summary>
        /// A 404 or 405 counts as "no environment" and returns null instead of reaching the error
        /// handler.
        /// </summary>
        public DraneTiaNetEnvironment GetDraneTiaNetEnvironment(RequestSettings settings, string accessToken)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // A client is requested from the factory on each call; this method disposes only the
            // request and response, never the client.
            HttpClient client = _clientFactory.CreateRestBaseClient(settings);
            using HttpRequestMessage getAVNetEnv = new HttpRequestMessage(HttpMethod.Get, "api/v1/dranetianetenvironments");

            AddHeaders(getAVNetEnv, accessToken);

            using HttpResponseMessage response = client.Send(getAVNetEnv);

            // The body is read before the status check so the error handler receives it.
            // GetAwaiter().GetResult() blocks the calling thread and rethrows the original
            // exception rather than an AggregateException.
            string ret = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            // This check must come before the general status check, or these two codes would be
            // passed to ErrorHandler.
            if (response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.MethodNotAllowed)
            {
                return null;
            }

            // Only 200 and 204 are accepted; a 201, for example, is handed to the error handler.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(response, ret, Resources.DraneTiaNetServiceName);
            }

            // An empty body, as on a 204, yields null.
            if (string.IsNullOrWhiteSpace(ret))
            {
                return null;
            }

            // Case-insensitive matching lets a JSON key "name" fill a property Name.
            return JsonSerializer.Deserialize<DraneTiaNetEnvironment>(ret, _jsonOptions);
        }

        /// <summary>
        /// The body must be a JSON string literal: "\"X1\"" yields X1. There is no empty-body check
        /// here, so an empty 204 body makes Deserialize throw a JsonException.
        /// </summary>
        public string GetSerial(RequestSettings settings, string accessToken)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            HttpClient client = _clientFactory.CreateRestBaseClient(settings);
            using HttpRequestMessage getSerial = new HttpRequestMessage(HttpMethod.Get, "api/v1/serial");

            AddHeaders(getSerial, accessToken);

            using HttpResponseMessage response = client.Send(getSerial);

            string ret = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(response, ret, Resources.DraneTiaNetServiceName);
            }

            return JsonSerializer.Deserialize<string>(ret, _jsonOptions);
        }

        public NewDraneTiaNetEnvironmentData CreateDraneTiaNetEnvironment(RequestSettings settings, string accessToken, CreateDraneTiaNetEnvironmentRequest createDraneTiaNetEnvironmentRequest)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (createDraneTiaNetEnvironmentRequest == null)
            {
                throw new ArgumentNullException("createDraneTiaNetEnvironmentRequest");
            }

            HttpClient client = _clientFactory.CreateRestBaseClient(settings);

            // The case-insensitive option affects only reading, so properties are written under
            // their declared names.
            string body = JsonSerializer.Serialize(createDraneTiaNetEnvironmentRequest, _jsonOptions);

            using HttpRequestMessage createDraneTiaNetEnvironment = new HttpRequestMessage(HttpMethod.Post, "api/v1/dranetianetenvironments")
            {
                Content = new StringContent(body, Encoding.UTF8, "application/json")
            };

            AddHeaders(createDraneTiaNetEnvironment, accessToken);

            using HttpResponseMessage response = client.Send(createDraneTiaNetEnvironment);

            string ret = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(response, ret, Resources.DraneTiaNetServiceName);
            }

            // An empty body, as a 204 may return, yields null instead of a deserialization error.
            if (string.IsNullOrWhiteSpace(ret))
            {
                return null;
            }

            return JsonSerializer.Deserialize<NewDraneTiaNetEnvironmentData>(ret, _jsonOptions);
        }

        /// <summary>
        /// This is the only method here that rejects a null access token before sending.
        /// </summary>
        public EmailValidationModel SendValidationEmail(RequestSettings settings, string accessToken, EmailValidationRequest emailValidationRequest)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            if (accessToken == null)
            {
                throw new ArgumentNullException(nameof(accessToken));
            }

            if (emailValidationRequest == null)
            {
                throw new ArgumentNullException(nameof(emailValidationRequest));
            }

            HttpClient client = _clientFactory.CreateRestBaseClient(settings);

            string body = JsonSerializer.Serialize(emailValidationRequest, _jsonOptions);

            using HttpRequestMessage createDraneTiaNetEnvironment = new HttpRequestMessage(HttpMethod.Post, "api/v1/emailvalidation")
            {
                Content = new StringContent(body, Encoding.UTF8, "application/json")
            };

            AddHeaders(createDraneTiaNetEnvironment, accessToken);

            using HttpResponseMessage response = client.Send(createDraneTiaNetEnvironment);

            string ret = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                ErrorHandler.HandleError(response, ret, Resources.DraneTiaNetServiceName);
            }

            // With no empty-body check, an empty 204 response throws a JsonException here rather
            // than returning null.
            var emailValidation = JsonSerializer.Deserialize<EmailValidationModel>(ret, _jsonOptions);
            return emailValidation;
        }

        /// <summary>
        /// The token is used verbatim as the Authorization value, so it must already include any
        /// scheme prefix the server expects.
        /// </summary>
        private static void AddHeaders(HttpRequestMessage request, string token)
        {
            request.Headers.Add("Authorization", token);
        }

        /// <summary>
        /// One static instance is shared by every call, which lets System.Text.Json reuse its
        /// cached metadata.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };
    }
}
