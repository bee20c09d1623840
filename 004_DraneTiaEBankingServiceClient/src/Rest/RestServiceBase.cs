/*
 * Gives every REST client in this namespace one way to send a request: add Accept-Language from
 * the connection settings, send through the HttpClient, turn non-success status codes into typed
 * exceptions and deserialize the JSON body. Subclasses build an HttpRequestMessage, attach a body
 * with GetBodyAsJson where needed, and call one of the two ExecuteAsync overloads. The generic
 * overload returns the parsed body and the other returns the raw response. On failure the base
 * first tries to read an ErrorData body, then picks the exception by status code and, for 400, by
 * error number.
 */
using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.ServiceClient.Properties;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using UnauthorizedAccessException=System.UnauthorizedAccessException;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    public abstract class RestServiceBase
    {
        /// <summary>
        /// Read on every request to set the Accept-Language header, which is why the constructor
        /// rejects a null value.
        /// </summary>
        private readonly ConnectionSettings _connectionSettings;
        private readonly HttpClient _httpClient;

        protected RestServiceBase(HttpClient httpClient, ConnectionSettings connectionSettings)
        {
            ArgumentNullException.ThrowIfNull(connectionSettings);
            _connectionSettings = connectionSettings;
            _httpClient = httpClient;
        }



        protected static StringContent GetBodyAsJson(object bodyData)
        {
            ArgumentNullException.ThrowIfNull(bodyData);
            // StringEnumConverter makes enum values go over the wire as names rather than numbers.
            return new StringContent(JsonConvert.SerializeObject(bodyData, new JsonConverter[] { new StringEnumConverter() }), System.Text.Encoding.UTF8, "application/json");
        }

        protected static StringContent GetBodyAsJson(object bodyData, JsonSerializerSettings jsonSerializerSettings)
        {
            ArgumentNullException.ThrowIfNull(bodyData);
            ArgumentNullException.ThrowIfNull(jsonSerializerSettings);

            // This changes the caller's settings object: each call appends another
            // StringEnumConverter to its Converters list, so reusing one settings instance makes
            // that list grow.
            jsonSerializerSettings.Converters.Add(new StringEnumConverter());
            return new StringContent(JsonConvert.SerializeObject(bodyData, jsonSerializerSettings), System.Text.Encoding.UTF8, "application/json");
        }

        protected async Task<HttpResponseMessage> ExecuteAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            ArgumentNullException.ThrowIfNull(request);

            AddAcceptLanguageHeader(request);

            HttpResponseMessage response = await _httpClient.SendAsync(request, cancellationToken);
            // HandleResponse throws on any status outside 200–299, so code past this point only
            // ever sees a success response.
            await HandleResponse(response, cancellationToken);

            // The response is returned without being disposed, so the caller owns it.
            return response;
        }

        protected async Task<T> ExecuteAsync<T>(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            ArgumentNullException.ThrowIfNull(request);

            AddAcceptLanguageHeader(request);

            HttpResponseMessage response = await _httpClient.SendAsync(request, cancellationToken);
            await HandleResponse(response, cancellationToken);

            try
            {
                // Reached only for success responses. Any failure while reading or parsing the
                // body, including cancellation, becomes a ServiceException whose message is the
                // full text of the original exception.
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(cancellationToken));
            } catch(Exception ex)
            {
                throw new ServiceException(ex.ToString());
            }
        }

        private void AddAcceptLanguageHeader(HttpRequestMessage request)
        {
            // Settings built by a caller may leave Language empty; the request then goes without
            // the header.
            if (!string.IsNullOrEmpty(_connectionSettings.Language))
                request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue(_connectionSettings.Language));
        }

        private static async Task HandleResponse(HttpResponseMessage response, CancellationToken cancellationToken)
        {
            if (!response.IsSuccessStatusCode)
            {
                // ErrorData is read first so the status-code switch can use its number and
                // message. It is null when the body is empty or cannot be parsed.
                ErrorData errorData = await TryGetErrorData(response, cancellationToken);
                await ConvertResponseCodeToException(response, errorData, cancellationToken);
            }
        }

        private static async Task ConvertResponseCodeToException(HttpResponseMessage response, ErrorData errorData, CancellationToken cancellationToken)
        {
            // IMPORTANT: No constructor overloads with an inner exception on purpose. See ActivateLicenseWithBrokenCertificate on the ui side!!! (If exception contains an inner exception, instead of silently retrying, the user gets into an endless loop where all requests fail forever... kinda important)
            switch(response.StatusCode)
            {
                // A 400 without readable error data gives a ServiceException with no message. With
                // data, the error number picks the exception type and the server's message is
                // kept; for example, InvalidPassword yields InvalidPasswordException with that
                // message.
                case HttpStatusCode.BadRequest:
                    if(errorData is null)
                        throw new ServiceException();

                    switch(errorData.Number)
                    {
                        case ErrorNumber.BankOrderValidationError:
                            throw new BankOrderValidationException(errorData.Message);
                        case ErrorNumber.InvalidPassword:
                            throw new InvalidPasswordException(errorData.Message);
                        case ErrorNumber.InvalidRequest:
                            throw new InvalidRequestException(errorData.Message);
                        case ErrorNumber.PepOrSanctionFoundError:
                            throw new CustomerPepAndSanctionException(errorData.Message);
                        case ErrorNumber.ExpiredRequest:
                            throw new ExpiredRequestException(errorData.Message);
                        case ErrorNumber.RepresentativeSigningPermissionsError:
                            throw new RepresentativeSigningPermissionsException(errorData.Message);
                        default:
                            throw new ServiceException(errorData.Message);
                    }
                // Both 401 and 403 become UnauthorizedAccessException with a local resource text,
                // and any error body from the server is ignored.
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    throw new UnauthorizedAccessException(Resources.NoAccess);
                case HttpStatusCode.InternalServerError:
                    // errorData may be null here, in which case the exception carries a null
                    // message.
                    throw new ServiceException(errorData?.Message);
                // 402 has no handling of its own and falls into the default branch with every
                // other unlisted code.
                case HttpStatusCode.PaymentRequired:
                default:
                    // A status code of 0 gives a ServiceException with no message. Any other code
                    // gives "{status name} - {body}"; for example, a 404 with body "gone" yields
                    // "NotFound - gone".
                    if((int)response.StatusCode == 0)
                        throw new ServiceException();

                    throw new ServiceException(string.Format(CultureInfo.InvariantCulture, "{0} - {1}", response.StatusCode, await response.Content.ReadAsStringAsync(cancellationToken)));
            }
        }

        private static async Task<ErrorData> TryGetErrorData(HttpResponseMessage response, CancellationToken cancellationToken)
        {
            // Only a declared length of zero skips parsing. An unknown (null) length still reads
            // the body.
            if (response.Content.Headers.ContentLength == 0)
                return null;

            try
            {
                return JsonConvert.DeserializeObject<ErrorData>(await response.Content.ReadAsStringAsync(cancellationToken));
            }
            catch (System.Runtime.Serialization.SerializationException) { return null; }
            catch (JsonSerializationException) { return null; }
            catch (JsonReaderException) { return null; }
        }
    }
}
