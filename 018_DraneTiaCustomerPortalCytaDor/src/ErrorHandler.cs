/*
 * Turns a failed HTTP response into a CustomerPortalException that always carries the response,
 * taking the message text from the JSON error body when one can be read.
 */
namespace DraneTia.CustomerPortal.CytaDor
{
    using System.Globalization;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.Serialization;
    using System.Text.Json;
    
    internal static class ErrorHandler
    {
        private static readonly JsonSerializerOptions _jsonOptions = new() { PropertyNameCaseInsensitive = true };
        
        /// <summary>
        /// Throws a <see cref="CustomerPortalException"/> describing the failed response.
        /// </summary>
        /// <param name="response">The <see cref="HttpResponseMessage"/> from the service call.</param>
        /// <param name="responseBody">The response content as string.</param>
        /// <param name="serviceName">The name of the service that failed.</param>
        public static void HandleError(HttpResponseMessage response, string responseBody, string serviceName)
        {
            _ = string.Empty;
            
            // A 401 gets the fixed no-access text before the body is read, so any error message
            // from the server is dropped.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new CustomerPortalException(Properties.Resources.NoAccess, response);
            }

            ErrorData error = GetErrorDetailsFromBodyWhenAvailable(responseBody);

            // For example, a 404 with body {"errorMessage":"No environment"} gives "NotFound - No
            // environment"; an unreadable body falls back to the reason phrase, and a JSON body
            // lacking that field leaves the text after the dash empty.
            throw new CustomerPortalException(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} - {1}",
                    response.StatusCode,
                    error == null ? response.ReasonPhrase : error.ErrorMessage),
                response);
        }

        /// <summary>
        /// Returns null for an empty body, for a body that is not a JSON object, or for the literal
        /// null.
        /// </summary>
        private static ErrorData? GetErrorDetailsFromBodyWhenAvailable(string responseBody)
        {
            ErrorData? errorData;
            if (string.IsNullOrEmpty(responseBody))
            {
                return null;
            }

            try
            {
                errorData = JsonSerializer.Deserialize<ErrorData>(responseBody, _jsonOptions);
            }
            catch (JsonException)
            {
                errorData = null;
            }
            catch (SerializationException)
            {
                errorData = null;
            }

            return errorData;
        }
    }
}
