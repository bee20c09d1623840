/*
 * Synchronous client for the communication service. Each public method checks its arguments,
 * creates an HttpClient for the given base URL through the injected factory, and sends one request
 * by blocking on the async call. It then reads the body as a string and either parses it or passes
 * it to HandleError, which always throws CommunicationServiceException. Only 200 and 204 count as
 * success. CanConnect is the exception to this pattern: it turns failures into AcsConnectResult
 * values and does not throw for transport errors. DraneTiaWebClient extends this class, and
 * CustomerPortalClientCore reuses its JsonOptions and HandleError.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace DraneTia.Net.CommunicationService.Client
{
    public class CommunicationServiceClient
    {
        /// <summary>
        /// Case-insensitive matching lets camelCase response properties such as
        /// communicationServiceVersion fill the PascalCase members. No naming policy is set, so
        /// outgoing bodies keep the C# property names, for example CertificateData.
        /// </summary>
        internal static readonly JsonSerializerOptions JsonOptions = new()
        {
            PropertyNameCaseInsensitive = true,
        };
        /// <summary>
        /// Protected so DraneTiaWebClient can create clients from the same factory; the constructor
        /// guarantees it is never null.
        /// </summary>
        protected readonly IRestClientFactory _restClientFactory;

        /// <summary>
        /// Falls back to RestClientFactory, which builds a new HttpClient with a slash-terminated
        /// base address on every call.
        /// </summary>
        public CommunicationServiceClient()
            : this(new RestClientFactory())
        {
        }

        public CommunicationServiceClient(IRestClientFactory restClientFactory)
        {
            _restClientFactory = restClientFactory ?? throw new ArgumentNullException(nameof(restClientFactory));
        }

        /// <summary>
        /// Reports connectivity as a result value: transport errors and timeouts during the GET map
        /// to ConnectionFailed, 400 maps to WrongSerialNumber, and a 200 is checked against the
        /// minimum version.
        /// </summary>
        public AcsConnectResult CanConnect(string acsUrl, string minimalVersionNumber, string serialNumber)
        {
            if (acsUrl == null)
            {
                throw new ArgumentNullException(nameof(acsUrl));
            }
            if (minimalVersionNumber == null)
            {
                throw new ArgumentNullException(nameof(minimalVersionNumber));
            }
            if (serialNumber == null)
            {
                throw new ArgumentNullException(nameof(serialNumber));
            }

            // A new client is created per call, and the relative paths below resolve beneath
            // acsUrl because the default factory appends a trailing slash. A relative or malformed
            // acsUrl makes the Uri constructor throw.
            var client = _restClientFactory.Create(new Uri(acsUrl));

            System.Net.Http.HttpResponseMessage response;

            try
            {
                // EscapeDataString keeps characters such as & or spaces in the serial number from
                // splitting the query. GetAwaiter().GetResult() blocks the caller and rethrows the
                // original exception rather than an AggregateException.
                response = client.GetAsync($"customerinformation?SerialNumber={Uri.EscapeDataString(serialNumber)}")
                .GetAwaiter().GetResult();
            }
            catch (HttpRequestException)
            {
                return AcsConnectResult.ConnectionFailed;
            }
            catch (TaskCanceledException)
            {
                // HttpClient signals a timeout as TaskCanceledException, so a slow service is
                // treated like an unreachable one.
                return AcsConnectResult.ConnectionFailed;
            }

            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var customerInformation = JsonSerializer.Deserialize<CustomerInformation>(content, JsonOptions);

                if (new Version(minimalVersionNumber).CompareTo(new Version(customerInformation.CommunicationServiceVersion)) > 0)
                {
                    return AcsConnectResult.WrongVersion;
                }

                return AcsConnectResult.ConnectionSuccessful;
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                return AcsConnectResult.WrongSerialNumber;
            }

            // Any other status, for example 404 or 500, is reported as ConnectionFailed without
            // parsing the body.
            return AcsConnectResult.ConnectionFailed;
        }

        /// <summary>
        /// Unlike CanConnect, this method lets transport exceptions propagate and throws
        /// CommunicationServiceException for error statuses.
        /// </summary>
        public CustomerInformation GetCustomerInformation(string acsUrl, string serialNumber)
        {
            if (acsUrl == null)
            {
                throw new ArgumentNullException(nameof(acsUrl));
            }
            if (serialNumber == null)
            {
                throw new ArgumentNullException(nameof(serialNumber));
            }

            var client = _restClientFactory.Create(new Uri(acsUrl));

            var response = client.GetAsync($"customerinformation?SerialNumber={Uri.EscapeDataString(serialNumber)}")
                .GetAwaiter().GetResult();

            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                switch (response.StatusCode)
                {
                    // Warning!
                    // This is for backwards compatibility.
                    case System.Net.HttpStatusCode.NotFound:
                        return new CustomerInformation()
                        {
                            CommunicationServiceVersion = "5.0.0.0",
                        };
                    default:
                        // HandleError always throws, so this break is never reached and the body
                        // of any other error status is never parsed.
                        HandleError(response, content);
                        break;
                }
            }

            // A 204, or a 200 with an empty body, returns null, so callers must handle a null
            // result.
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }

            return JsonSerializer.Deserialize<CustomerInformation>(content, JsonOptions);
		}

		public void UpdateAcsSettings(string acsUrl, AcsSettings acsSettings)
		{
			if (acsUrl == null)
			{
				throw new ArgumentNullException(nameof(acsUrl));
			}
			if (acsSettings == null)
			{
				throw new ArgumentNullException(nameof(acsSettings));
			}

			var client = _restClientFactory.Create(new Uri(acsUrl));

			// The settings go out under their C# property names, CertificateData and
			// CertificateDataWeb, because JsonOptions sets no naming policy.
			var json = JsonSerializer.Serialize(acsSettings, JsonOptions);
			var content = new StringContent(json, Encoding.UTF8, "application/json");

			// The PUT goes to the same customerinformation route that the GET methods read from.
			var response = client.PutAsync("customerinformation", content)
				.GetAwaiter().GetResult();

			var responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

			if (response.StatusCode != System.Net.HttpStatusCode.OK &&
				response.StatusCode != System.Net.HttpStatusCode.NoContent)
			{
				HandleError(response, responseContent);
			}
		}

        public void UpdateTaskSettings(string acsUrl, TaskSettings taskSettings)
        {
            if (acsUrl == null)
            {
                throw new ArgumentNullException(nameof(acsUrl));
            }
            if (taskSettings == null)
            {
                throw new ArgumentNullException(nameof(taskSettings));
            }

            var client = _restClientFactory.Create(new Uri(acsUrl));

            var json = JsonSerializer.Serialize(taskSettings, JsonOptions);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = client.PutAsync($"tasksettings", content)
                .GetAwaiter().GetResult();

			var responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

			if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                HandleError(response, responseContent);
            }
        }

        public void StartMdmSynchronization(string acsUrl)
        {
            if (acsUrl == null)
            {
                throw new ArgumentNullException(nameof(acsUrl));
            }

            var client = _restClientFactory.Create(new Uri(acsUrl));

            // The POST carries an empty text body. Only the status code decides the outcome, and
            // the response body is read just for error reporting.
            var response = client.PostAsync($"MdmSynchronizations", new StringContent(string.Empty))
                .GetAwaiter().GetResult();

            var content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                HandleError(response, content);
            }
        }

        public void StartDataStorageSynchronization(string acsUrl, DataStorageSynchronizationSettings settings)
        {
            if (acsUrl == null)
            {
                throw new ArgumentNullException(nameof(acsUrl));
            }
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            var client = _restClientFactory.Create(new Uri(acsUrl));

            // System.Text.Json writes DateTo as an ISO 8601 date-time string.
            var json = JsonSerializer.Serialize(settings, JsonOptions);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = client.PostAsync("DataStorageSynchronizations", content)
                .GetAwaiter().GetResult();

            var responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                HandleError(response, responseContent);
            }
        }

        /// <summary>
        /// Always throws CommunicationServiceException, so every caller stops at the call.
        /// </summary>
        internal static void HandleError(HttpResponseMessage response, string content)
        {
            string msg = string.Empty;

            // HandleError can't be called when the status code is OK (200) or No Content (204),
            // so we can assume an error occurred here.
            // A StatusCode of 0 can still be received; then no details are added to the message.
            if (response.StatusCode != default(System.Net.HttpStatusCode))
            {
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // A 401 uses a resource message and ignores the body entirely.
                    throw new CommunicationServiceException(DraneTia.Net.CommunicationService.Client.Properties.Resources.NoAccess);
                }

                ErrorData errorData = GetErrorDetailsFromBodyWhenAvailable(content);
                // Picks the most specific text available: a parsed ErrorData message, else the raw
                // body, else the HTTP reason phrase.
                var errorMsg = errorData != null
                    ? errorData.ErrorMessage
                    : (string.IsNullOrWhiteSpace(content) ? response.ReasonPhrase : content);
                if (errorData != null && !string.IsNullOrWhiteSpace(errorData.ErrorCode))
                {
                    errorMsg = $"{errorData.ErrorCode}: {errorMsg}";
                }
				// For example, a 400 with body {"ErrorCode":"E1","ErrorMessage":"x"} becomes
				// "BadRequest - E1: x", and a 500 with the plain-text body boom becomes
				// "InternalServerError - boom".
				msg = $"{response.StatusCode} - {errorMsg}";
            }

            // With status 0 the message stays empty.
            throw new CommunicationServiceException(msg);
        }

        protected static void NotifyStillBusy()
        {
            // PeekMessage with PM_NOREMOVE acts like a heartbeat. It tells Windows "I am busy, keep the 'App Not Responding' UI hidden".
            // It doesn't actually fetch a message, so it's safe for background threads to poll this without triggering the UI.
            NativeMessage msg;
            NativeMethods.PeekMessage(out msg, IntPtr.Zero, 0, 0, 0);
        }

        /// <summary>
        /// Returns null for an empty body or one that is not valid JSON for ErrorData, so
        /// HandleError falls back to the raw text. A JSON null body also yields null.
        /// </summary>
        private static ErrorData GetErrorDetailsFromBodyWhenAvailable(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }

            try
            {
                return JsonSerializer.Deserialize<ErrorData>(content, JsonOptions);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
