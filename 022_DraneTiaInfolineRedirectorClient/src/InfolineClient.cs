/*
 * Builds redirector links and fetches paged license usage logs from the infoline service. GetUrl
 * checks its arguments, packs every value into one query string, Base64-encodes that string and
 * attaches it as a single id parameter to RedirectorUrl. GetLicense gets an HttpClient from the
 * injected factory, or from a RestClientFactory built from default settings, adds Basic
 * credentials and sends a GET request. GetLicenseAsync turns transport failures and unexpected
 * statuses into InfolineException, with HandleError reading an ErrorData message from the body
 * when it can. Each HttpClient is created and disposed within one GetLicense call.
 */
namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Net;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Text.Json;
    using System.Threading.Tasks;
    using DraneTia.Infoline.RedirectorClient.DataEntities;
    using Properties;

    /// <summary>
    /// Implements a client to infoline
    /// </summary>
    public sealed class InfolineClient : IInfolineClient
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClient" /> class.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public InfolineClient()
        {
            // This constructor leaves _restClientFactory null, so every GetLicense call builds a
            // RestClientFactory from the default settings.
            this.RedirectorUrl = new Uri("https://redirector.example/InfolineRedirector.ashx");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.InfolineClient" /> class.
        /// </summary>
        /// <param name="restClientFactory">The used client that should be used for all API calls</param>
        /// <exception cref="System.ArgumentNullException">restClientFactory</exception>
        [ExcludeFromCodeCoverage]
        public InfolineClient(IRestClientFactory restClientFactory)
        {
            // Rejecting null here means the injected factory is always used when this constructor
            // ran.
            if (restClientFactory == null)
            {
                throw new ArgumentNullException("restClientFactory");
            }

            this.RedirectorUrl = new Uri("https://redirector.example/InfolineRedirector.ashx");
            _restClientFactory = restClientFactory;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the redirector URL.
        /// </summary>
        /// <value>The redirector URL.</value>
        public Uri RedirectorUrl { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>The infoline URL</returns>
        /// <exception cref="System.ArgumentNullException">args</exception>
        public string GetUrl(InfolineGetUrlArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            // Validate throws ArgumentNullException for a null string among its nine checked
            // fields; InstallationId is not checked, and because UrlEncode returns null for null,
            // string.Format writes it as an empty value.
            args.Validate();

            // Each value is URL-encoded on its own so that an '&' or '=' inside a value cannot
            // split or merge pairs. Invariant culture keeps the output the same on every machine:
            // 1234 stays "1234", true becomes "True". Format "d" writes only the date part.
            // Placeholder indices must stay in step with the argument order.
            var argument = string.Format(
                CultureInfo.InvariantCulture,
                "serial={0}&product={1}&version={2}&language={3}&user={4}&licensename={5}&numberofadministrations={6}&vendors={7}&officeversion={8}&numberoffinancialoverviewcompanies={9}&numberofeaccountingcompanies={10}&numberofeverbindingcompanies={11}&lastuseadvisor={12}&lastusefinancialoverview={13}&lastuseeaccounting={14}&lastuseeverbinding={15}&infolineinactive={16}&processedinvoices={17}&tosid={18}&tosaccepted={19}&acsavailable={20}&previewmode={21}&numberofautoinvoicecompanies={22}&darkmode={23}&instid={24}&numberofactiveadministrations={25}",
                WebUtility.UrlEncode(args.Serial),
                WebUtility.UrlEncode(args.Product),
                WebUtility.UrlEncode(args.Version),
                WebUtility.UrlEncode(args.Language),
                WebUtility.UrlEncode(args.User),
                WebUtility.UrlEncode(args.LicenseName),
                WebUtility.UrlEncode(args.NumberOfAdministrations.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.Vendors),
                WebUtility.UrlEncode(args.OfficeVersion),
                WebUtility.UrlEncode(args.NumberOfFinancialOverviewCompanies.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.NumberOfEAccountingCompanies.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.NumberOfEVerbindingCompanies.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.LastUseAdvisor.Date.ToString("d", CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.LastUseFinancialOverview.Date.ToString("d", CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.LastUseEAccounting.Date.ToString("d", CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.LastUseEVerbinding.Date.ToString("d", CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.InfolineInactive.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.NumberOfProcessedInvoices.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.TosId),
                WebUtility.UrlEncode(args.TosAccepted.ToString("d", CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.AcsAvailable.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.Previewmode.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.NumberOfAutoInvoiceCompanies.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.DarkMode.ToString(CultureInfo.InvariantCulture)),
                WebUtility.UrlEncode(args.InstallationId),
                WebUtility.UrlEncode(args.NumberOfActiveAdministrations.ToString(CultureInfo.InvariantCulture)));
            // The whole query string is sent as UTF-8 bytes in Base64 rather than as readable
            // parameters.
            var base64Encoded = StringUtility.ToBase64(argument);

            // Base64 output can contain '+', '/' and '=', which are escaped here, for example '='
            // becomes "%3D", so the id survives in a query string.
            return string.Format(CultureInfo.InvariantCulture, "{0}?id={1}", this.RedirectorUrl.ToString(), WebUtility.UrlEncode(base64Encoded));
        }

        /// <summary>
        /// Gets the license and returns it as an instance of <see cref="PagedResultData{T}" /> with a result type of
        /// <see cref="ClientUsageLog" />
        /// </summary>
        /// <param name="licenseRequest">The license request</param>
        /// <returns>An awaitable <see cref="Task{T}" /> instance of <see cref="PagedResultData{T}" /></returns>
        /// <exception cref="System.ArgumentNullException">licenseRequest</exception>
        /// <exception cref="RedirectorClient.InfolineException">No access</exception>
        /// <exception cref="InfolineException">The server is currently unavailable. Please try again later</exception>
        /// <exception cref="InfolineException">The request timed out</exception>
        public async Task<PagedResultData<ClientUsageLog>> GetLicense(LicenseRequest licenseRequest)
        {
            if (licenseRequest == null)
            {
                throw new ArgumentNullException("licenseRequest");
            }

            // The RestClientFactory constructor throws ArgumentException unless the configured
            // BaseAddress is an absolute https URI.
            var restClientFactory = _restClientFactory ?? new RestClientFactory(InfolineSettingProvider.GetDefaultInfolineSetting());
            // Each call owns a fresh HttpClient, so setting the Authorization header below cannot
            // affect any other call.
            var client = restClientFactory.Create();

            try
            {
                // Basic authentication sends "username:secret" as Base64 of its UTF-8 bytes; a
                // null Username or Secret is formatted as an empty string.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                    "Basic",
                    Convert.ToBase64String(
                        Encoding.UTF8.GetBytes(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "{0}:{1}",
                                licenseRequest.Username,
                                licenseRequest.Secret))));

                // The path is relative and resolves against the BaseAddress, which
                // RestClientFactory always ends with '/'. Only SerialNumber is escaped, because
                // Page and Rows are integers.
                var requestUri = string.Format(
                    CultureInfo.InvariantCulture,
                    "api/v1/licenses?SerialNumber={0}&Page={1}&Rows={2}",
                    WebUtility.UrlEncode(licenseRequest.SerialNumber),
                    licenseRequest.Page,
                    licenseRequest.Rows);
                // Awaiting inside the try delays disposal until the response has been fully read.
                return await GetLicenseAsync(client, requestUri).ConfigureAwait(false);
            }
            finally
            {
                client?.Dispose();
            }
        }
        #endregion

        #region Private methods

        private static async Task<PagedResultData<ClientUsageLog>> GetLicenseAsync(
            System.Net.Http.HttpClient client,
            string requestUri)
        {
            System.Net.Http.HttpResponseMessage response;
            try
            {
                // HttpRequestException means the request could not complete and becomes the
                // service-unavailable message. TaskCanceledException, which HttpClient raises when
                // its Timeout elapses, becomes the timeout message.
                response = await client
                               .GetAsync(requestUri)
                               .ConfigureAwait(false);
            }
            catch (System.Net.Http.HttpRequestException)
            {
                throw new InfolineException(Resources.ExceptionServiceUnavailable);
            }
            catch (TaskCanceledException)
            {
                throw new InfolineException(Resources.ExceptionTimeout);
            }

            using (response)
            {
                // The body is read before the status check so HandleError can take the error text
                // from it.
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // Only 200 and 204 count as success; any other status, other 2xx codes included,
                // goes to HandleError, which always throws.
                if (response.StatusCode != HttpStatusCode.OK
                    && response.StatusCode != HttpStatusCode.NoContent)
                {
                    HandleError(response, content);
                }

                // An empty body, as with 204, gives null instead of a result, so callers must be
                // ready for null.
                if (string.IsNullOrEmpty(content))
                {
                    return null;
                }

                // Case-insensitive matching lets camelCase JSON fill the PascalCase properties.
                return JsonSerializer.Deserialize<PagedResultData<ClientUsageLog>>(content, JsonOptions);
            }
        }

        /// <summary>
        /// Picks a message based on the status and always ends with an InfolineException.
        /// </summary>
        private static void HandleError(System.Net.Http.HttpResponseMessage response, string content)
        {
            string message;
            switch (response.StatusCode)
            {
                // A 400 response reports the server's own error text, or the reason phrase when
                // the body holds none.
                case HttpStatusCode.BadRequest:
                {
                    var errorData = GetErrorDetailsFromBodyWhenAvailable(content);
                    message = errorData == null ? response.ReasonPhrase : errorData.Error;
                    break;
                }

                // A 401 response gets the fixed no-access message whatever the body says.
                case HttpStatusCode.Unauthorized:
                {
                    throw new InfolineException(Resources.NoAccess);
                }

                default:
                {
                    var errorData = GetErrorDetailsFromBodyWhenAvailable(content);
                    // The status enum formats as its name, so a 500 response yields
                    // "InternalServerError - " followed by the detail.
                    message = string.Format(
                        CultureInfo.InvariantCulture, 
                        "{0} - {1}", 
                        response.StatusCode,
                        errorData == null ? response.ReasonPhrase : errorData.Error);
                    break;
                }
            }

            throw new InfolineException(message);
        }

        /// <summary>
        /// Returns null for an empty body or one that is not valid JSON, so callers fall back to
        /// the reason phrase.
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
        #endregion

        /// <summary>
        /// Null when the parameterless constructor was used; GetLicense checks for that.
        /// </summary>
        private readonly IRestClientFactory _restClientFactory;
        /// <summary>
        /// One shared options instance is used for every deserialization in this class.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };
    }
}
