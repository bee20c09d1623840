namespace DraneTia.Infoline.RedirectorClient
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using Properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.RestClientFactory" /> class.
    /// </summary>
    public class RestClientFactory : IRestClientFactory
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DraneTia.Infoline.RedirectorClient.RestClientFactory" /> class.
        /// </summary>
        /// <param name="settings">The settings</param>
        /// <exception cref="System.ArgumentNullException">settings</exception>
        /// <exception cref="System.ArgumentException">A valid base address is required - settings</exception>
        public RestClientFactory(InfolineSetting settings)
        {
            // Fails at construction rather than at request time, so a bad configuration surfaces
            // as soon as the client is created.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            Uri uri;
            // The address must be non-empty, absolute and https once surrounding spaces are
            // trimmed. Plain http, relative paths and values that are only whitespace are all
            // rejected.
            if (string.IsNullOrEmpty(settings.BaseAddress)
                || !Uri.TryCreate(settings.BaseAddress.Trim(), UriKind.Absolute, out uri)
                || uri.Scheme != Uri.UriSchemeHttps)
            {
                throw new ArgumentException(Resources.BaseAddressMandatory, "settings");
            }

            _baseAddress = uri;
            _requestTimeout = settings.InfolineRequestTimeout;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Creates a new instance of the <see cref="System.Net.Http.HttpClient" /> class.
        /// </summary>
        /// <returns>
        /// A newly created instance of the <see cref="System.Net.Http.HttpClient" /> class.
        /// </returns>
        public HttpClient Create()
        {
            return new HttpClient
            {
                BaseAddress = this._baseAddress.AbsoluteUri.EndsWith("/", StringComparison.Ordinal) ? this._baseAddress : new Uri(this._baseAddress.AbsoluteUri + "/"),
                Timeout = this._requestTimeout > TimeSpan.Zero ? this._requestTimeout : System.Threading.Timeout.InfiniteTimeSpan,
                DefaultRequestHeaders =
                {
                    Accept = 
                    {
                        new MediaTypeWithQualityHeaderValue("application/json")
                    }
                }
            };
        }
        #endregion

        private readonly Uri _baseAddress;
        private readonly TimeSpan _requestTimeout;
    }
}
