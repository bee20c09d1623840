/*
 * Calls a REST service over HTTP through paired Begin/End methods in the IAsyncResult style, and
 * supplies the settings, factory, type-registration and error-mapping hooks a web-service
 * framework uses to host it. Each Begin method checks its arguments and builds a request. The
 * request carries the API key, and calls after logon also carry the token and user id, and
 * sometimes the company id, as headers. It is sent on a new HttpClient, and a RestResultData
 * returns at once. A task continuation fills that object's status and body, marks it complete,
 * signals its wait handle and then invokes the caller's callback. The matching End method reads
 * the object, turns any non-OK status into an exception through HandleError, and otherwise
 * deserializes the JSON body case-insensitively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Text.Json;
using System.Threading;
using DraneTia.CytaDor.Shared.ComInterop;
using DraneTia.CytaDor.Shared.WebService;

namespace DraneTia.Net.CytaDorApiClient
{
    /// <summary>
    /// Body of an accountant report answer; Contents is filled from the JSON field of that name,
    /// matched case-insensitively through JsonOptions.
    /// </summary>
    public class AccountantReportData
    {
        public string Contents { get; set; }
    }

    /// <summary>
    /// Thrown by HandleError for every failed call except 403 and 404; its message is either
    /// "Status - body" or the transport error text alone.
    /// </summary>
    [Serializable]
    public class DraneTiaNetException : Exception
    {
        public DraneTiaNetException()
        {
        }

        public DraneTiaNetException(string message)
            : base(message)
        {
        }

        public DraneTiaNetException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DraneTiaNetException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class DraneTiaNetService : IDraneTiaNetService
    {
        /// <summary>
        /// Shared by every End method; case-insensitive matching lets camelCase JSON such as
        /// "userId" fill UserId.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };

        /// <summary>
        /// Supplies the API key sent as x-apikey on every request and the server address used as
        /// each HttpClient's base address.
        /// </summary>
        private readonly DraneTiaNetSettings _settings;

        /// <summary>
        /// Reads the application's stored ApiKey and Server, so a service built this way uses
        /// whatever those settings hold at construction.
        /// </summary>
        public DraneTiaNetService()
            : this(GetDefaultAuthenticateSettings())
        {
        }

        public DraneTiaNetService(DraneTiaNetSettings settings)
        {
            // A null settings object is rejected here so that later requests never dereference a
            // null _settings.
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            _settings = settings;
        }

        /// <summary>
        /// Builds a new settings object on each call; DraneTiaNetSettingsBuilder also takes its
        /// defaults from here.
        /// </summary>
        public static DraneTiaNetSettings GetDefaultAuthenticateSettings()
        {
            return new DraneTiaNetSettings
            {
                ApiKey = Properties.Settings.Default.ApiKey,
                Server = Properties.Settings.Default.Server
            };
        }

        /// <summary>
        /// Starts the logon POST and returns before the server answers; the credentials travel
        /// form-encoded as emailAddress and password, not as JSON. The callback is required because
        /// completion is announced only through it or the wait handle.
        /// </summary>
        public IAsyncResult BeginLogOn(string userName, string password, AsyncCallback callback, object asyncState)
        {
            // Empty strings are rejected as well as null, with the parameter name formatted into
            // the resource message.
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Properties.Resources.ExceptionMessageParameterNotNullOrEmpty, nameof(userName)));
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Properties.Resources.ExceptionMessageParameterNotNullOrEmpty, nameof(password)));
            }

            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            // Starts unsignalled and is set only after StatusCode and Content are written, so a
            // thread waiting on AsyncWaitHandle sees the finished data.
            var waitHandle = new ManualResetEvent(false);
            // The object returned to the caller, later passed to both the callback and EndLogOn;
            // every Begin method in this class passes null for data.
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/authenticate";
            var formContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("emailAddress", userName),
                new KeyValuePair<string, string>("password", password)
            });

            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri);
            // The logon call carries only the API key and app version; x-token and x-userid come
            // from the AuthenticationData that EndLogOn returns.
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            httpRequest.Content = formContent;

            // SendAsync is not awaited; the continuation below runs on a thread-pool thread when
            // the send finishes, faults or is canceled.
            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    // Result rethrows a faulted send wrapped in AggregateException, so the catch
                    // prefers InnerException's message, for example the HttpRequestException text
                    // over the aggregate's generic one.
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    // Blocks this continuation thread until the body is read; the status is
                    // recorded first, and a non-OK answer keeps its body for the error message.
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    // A failed or canceled (timed out) send, or a body that cannot be read: status 0
                    // marks a transport failure rather than an HTTP answer; HandleError relies on it
                    // to use the bare message.
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                // Completion is flagged and signalled before the callback runs, so the callback
                // may call EndLogOn at once and see the final status and body.
                responseData.IsCompleted = true;
                waitHandle.Set();

                // Runs on the continuation's thread; an exception thrown by the callback is not
                // caught here.
                callback(responseData);
            });

            return responseData;
        }

        /// <summary>
        /// Call this only after the operation has completed. It does not wait on the handle, and
        /// before completion StatusCode is still 0 and Content null, so HandleError would throw a
        /// DraneTiaNetException with an empty message.
        /// </summary>
        public AuthenticationData EndLogOn(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            // The cast throws InvalidCastException for any IAsyncResult not produced by a Begin
            // method of this class.
            var responseData = (RestResultData)result;
            if (responseData.StatusCode != HttpStatusCode.OK)
            {
                HandleError(responseData);
            }

            // Reached only for a 200 answer, since HandleError always throws; the JSON userId and
            // token fill the AuthenticationData later passed to every other Begin method.
            return JsonSerializer.Deserialize<AuthenticationData>(responseData.Content, JsonOptions);
        }

        /// <summary>
        /// Asks whether the logged-on user holds one fixed access right named in the query string;
        /// EndCheckAccessRight interprets the answer body.
        /// </summary>
        public IAsyncResult BeginCheckAccessRight(AuthenticationData authenticationData, AsyncCallback callback, object asyncState)
        {
            if (authenticationData == null)
            {
                throw new ArgumentNullException(nameof(authenticationData));
            }

            var waitHandle = new ManualResetEvent(false);
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/checkaccess?right=mobilescannerdranetia";
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            // x-token and x-userid identify the session from EndLogOn; UserId is sent in Guid's
            // default hyphenated form.
            httpRequest.Headers.Add("x-token", authenticationData.Token);
            httpRequest.Headers.Add("x-userid", authenticationData.UserId.ToString());

            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                responseData.IsCompleted = true;
                waitHandle.Set();

                callback(responseData);
            });

            return responseData;
        }

        /// <summary>
        /// Returns true only for a 200 answer whose body is true, either bare or as a JSON string.
        /// Both "true" and "\"true\"" pass, since Trim('"') strips the quotes, while "True" or an
        /// empty body gives false. Any other status throws through HandleError, so false means the
        /// server answered 200 with something else.
        /// </summary>
        public bool EndCheckAccessRight(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var responseData = (RestResultData)result;
            if (responseData.StatusCode == HttpStatusCode.OK)
            {
                if (!string.IsNullOrEmpty(responseData.Content) && 
                     (responseData.Content.Trim('"') == "true" || responseData.Content == "true"))
                {
                    return true;
                }
            }
            else
            {
                HandleError(responseData);
            }

            return false;
        }

        /// <summary>
        /// Fetches one page of companies; pageNumber goes straight into the query string, so the
        /// caller moves through pages by asking again with the next number.
        /// </summary>
        public IAsyncResult BeginGetCompanies(AuthenticationData authenticationData, int pageNumber, AsyncCallback callback, object asyncState)
        {
            if (authenticationData == null)
            {
                throw new ArgumentNullException(nameof(authenticationData));
            }

            var waitHandle = new ManualResetEvent(false);
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/companies?pagenumber={pageNumber}";
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            httpRequest.Headers.Add("x-token", authenticationData.Token);
            httpRequest.Headers.Add("x-userid", authenticationData.UserId.ToString());

            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                responseData.IsCompleted = true;
                waitHandle.Set();

                callback(responseData);
            });

            return responseData;
        }

        /// <summary>
        /// A 200 answer with an empty, whitespace or JSON null body yields an empty list rather
        /// than null, so callers can iterate the result without a null check.
        /// </summary>
        public IList<Company> EndGetCompanies(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var responseData = (RestResultData)result;
            if (responseData.StatusCode != HttpStatusCode.OK)
            {
                HandleError(responseData);
            }

            if (!string.IsNullOrWhiteSpace(responseData.Content))
            {
                var companies = JsonSerializer.Deserialize<List<Company>>(responseData.Content, JsonOptions);
                if (companies != null)
                {
                    return companies;
                }
            }

            return new List<Company>();
        }

        /// <summary>
        /// Unlike BeginGetCompanies, this call selects the company through the x-company header,
        /// not the query string.
        /// </summary>
        public IAsyncResult BeginGetCompanyUsers(AuthenticationData authenticationData, Guid companyId, int pageNumber, AsyncCallback callback, object asyncState)
        {
            if (authenticationData == null)
            {
                throw new ArgumentNullException(nameof(authenticationData));
            }

            var waitHandle = new ManualResetEvent(false);
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/companyusers?pagenumber={pageNumber}";
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            httpRequest.Headers.Add("x-token", authenticationData.Token);
            httpRequest.Headers.Add("x-userid", authenticationData.UserId.ToString());
            httpRequest.Headers.Add("x-company", companyId.ToString());

            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                responseData.IsCompleted = true;
                waitHandle.Set();

                callback(responseData);
            });

            return responseData;
        }

        public IList<CompanyUser> EndGetCompanyUsers(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var responseData = (RestResultData)result;
            if (responseData.StatusCode != HttpStatusCode.OK)
            {
                HandleError(responseData);
            }

            if (!string.IsNullOrWhiteSpace(responseData.Content))
            {
                var users = JsonSerializer.Deserialize<List<CompanyUser>>(responseData.Content, JsonOptions);
                if (users != null)
                {
                    return users;
                }
            }

            return new List<CompanyUser>();
        }

        /// <summary>
        /// type is sent unchanged as the integer CashFlowReportType query value, and the company
        /// goes in the x-company header.
        /// </summary>
        public IAsyncResult BeginGetCashFlowReport(AuthenticationData authenticationData, Guid companyId, int type, AsyncCallback callback, object asyncState)
        {
            if (authenticationData == null)
            {
                throw new ArgumentNullException(nameof(authenticationData));
            }

            var waitHandle = new ManualResetEvent(false);
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/accountantreports?name=CashFlowPdf&CashFlowReportType={type}";
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            httpRequest.Headers.Add("x-token", authenticationData.Token);
            httpRequest.Headers.Add("x-userid", authenticationData.UserId.ToString());
            httpRequest.Headers.Add("x-company", companyId.ToString());

            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                responseData.IsCompleted = true;
                waitHandle.Set();

                callback(responseData);
            });

            return responseData;
        }

        /// <summary>
        /// Unlike the list calls, an empty or whitespace body gives null rather than an empty
        /// object.
        /// </summary>
        public AccountantReportData EndGetCashFlowReport(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var responseData = (RestResultData)result;
            if (responseData.StatusCode != HttpStatusCode.OK)
            {
                HandleError(responseData);
            }

            if (!string.IsNullOrWhiteSpace(responseData.Content))
            {
                return JsonSerializer.Deserialize<AccountantReportData>(responseData.Content, JsonOptions);
            }

            return null;
        }

        /// <summary>
        /// Same request shape as the cash-flow report, but with a fixed report name and no report
        /// type.
        /// </summary>
        public IAsyncResult BeginGetInputStatusReport(AuthenticationData authenticationData, Guid companyId, AsyncCallback callback, object asyncState)
        {
            if (authenticationData == null)
            {
                throw new ArgumentNullException(nameof(authenticationData));
            }

            var waitHandle = new ManualResetEvent(false);
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/accountantreports?name=InputStatusPdf";
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            httpRequest.Headers.Add("x-token", authenticationData.Token);
            httpRequest.Headers.Add("x-userid", authenticationData.UserId.ToString());
            httpRequest.Headers.Add("x-company", companyId.ToString());

            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                responseData.IsCompleted = true;
                waitHandle.Set();

                callback(responseData);
            });

            return responseData;
        }

        public AccountantReportData EndGetInputStatusReport(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var responseData = (RestResultData)result;
            if (responseData.StatusCode != HttpStatusCode.OK)
            {
                HandleError(responseData);
            }

            if (!string.IsNullOrWhiteSpace(responseData.Content))
            {
                return JsonSerializer.Deserialize<AccountantReportData>(responseData.Content, JsonOptions);
            }

            return null;
        }

        /// <summary>
        /// contactCode and invoiceNumber are escaped before going into the query. A null becomes an
        /// empty value and "A&amp;B" becomes "A%26B", so neither value can add or split query
        /// parameters.
        /// </summary>
        public IAsyncResult BeginGetInvoicePdf(AuthenticationData authenticationData, Guid companyId, string contactCode, string invoiceNumber, AsyncCallback callback, object asyncState)
        {
            if (authenticationData == null)
            {
                throw new ArgumentNullException(nameof(authenticationData));
            }

            var waitHandle = new ManualResetEvent(false);
            var responseData = new RestResultData(waitHandle, asyncState, data: null);

            var httpClient = CreateHttpClient();
            var requestUri = $"api/v2/salesinvoices?contactCode={Uri.EscapeDataString(contactCode ?? string.Empty)}&invoiceNumber={Uri.EscapeDataString(invoiceNumber ?? string.Empty)}";
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri);
            httpRequest.Headers.Add("x-apikey", _settings.ApiKey);
            httpRequest.Headers.Add("x-appversion", "1.0");
            httpRequest.Headers.Add("x-token", authenticationData.Token);
            httpRequest.Headers.Add("x-userid", authenticationData.UserId.ToString());
            httpRequest.Headers.Add("x-company", companyId.ToString());

            var serverTask = httpClient.SendAsync(httpRequest);
            serverTask.ContinueWith(task =>
            {
                try
                {
                    var response = task.Result;
                    responseData.StatusCode = response.StatusCode;
                    responseData.Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    responseData.StatusCode = 0;
                    responseData.Content = ex.InnerException?.Message ?? ex.Message;
                }

                responseData.IsCompleted = true;
                waitHandle.Set();

                callback(responseData);
            });

            return responseData;
        }

        /// <summary>
        /// Returns null for an empty body; otherwise InvoicePdf holds the server's JSON field of
        /// that name.
        /// </summary>
        public SalesInvoiceDetails EndGetInvoicePdf(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var responseData = (RestResultData)result;
            if (responseData.StatusCode != HttpStatusCode.OK)
            {
                HandleError(responseData);
            }

            if (!string.IsNullOrWhiteSpace(responseData.Content))
            {
                return JsonSerializer.Deserialize<SalesInvoiceDetails>(responseData.Content, JsonOptions);
            }

            return null;
        }

        /// <summary>
        /// Builds a fresh client for each request that asks for JSON and names itself in
        /// User-Agent. new Uri throws if Server is null or not an absolute address, so a bad
        /// setting fails when a Begin method is called, not when the service is constructed.
        /// </summary>
        private HttpClient CreateHttpClient()
        {
            var httpClient = new HttpClient
            {
                BaseAddress = new Uri(_settings.Server),
                DefaultRequestHeaders =
                {
                    Accept = { new MediaTypeWithQualityHeaderValue("application/json") },
                    UserAgent = { new ProductInfoHeaderValue("DraneTia", "1.0") }
                }
            };

            return httpClient;
        }

        /// <summary>
        /// Never returns: 403 becomes AuthenticationException, 404 DataNotFoundException, anything
        /// else DraneTiaNetException.
        /// </summary>
        private static void HandleError(RestResultData resultData)
        {
            // Worked cases: status 500 with body "boom" gives "InternalServerError - boom", since
            // the enum formats by name. Status 0 with a transport message gives that message
            // alone, and status 0 with no content keeps the empty string.
            var exceptionMessage = string.Empty;
            if (resultData.StatusCode != 0)
            {
                exceptionMessage = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", resultData.StatusCode, resultData.Content);
            }
            else if (!string.IsNullOrEmpty(resultData.Content))
            {
                exceptionMessage = resultData.Content;
            }

            if (resultData.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new AuthenticationException(exceptionMessage);
            }

            // A 404 becomes a DataNotFoundException with no message, so the body is dropped;
            // DraneTiaNetServiceClient.HandleError maps this type to its own error number.
            if (resultData.StatusCode == HttpStatusCode.NotFound)
            {
                throw new DataNotFoundException();
            }

            throw new DraneTiaNetException(exceptionMessage);
        }
    }

    /// <summary>
    /// Adapts this service to the WebServiceClientBase framework. Settings become a factory, the
    /// factory builds the service, AuthenticationData is registered for reconstruction, and caught
    /// exceptions are copied into ErrorData.
    /// </summary>
    public class DraneTiaNetServiceClient : WebServiceClientBase
    {
        public override object CreateServiceFactory(object settings)
        {
            // The cast throws InvalidCastException unless the framework passes a
            // DraneTiaNetSettings.
            return new DraneTiaNetServiceFactory((DraneTiaNetSettings)settings);
        }

        public override object CreateService(object factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            return ((DraneTiaNetServiceFactory)factory).CreateDraneTiaNetService();
        }

        public override void RegisterTypes(TypeFactory typeFactory)
        {
            if (typeFactory == null)
            {
                throw new ArgumentNullException(nameof(typeFactory));
            }

            // Looks up the (Guid, string) constructor so the type factory can rebuild an
            // AuthenticationData from a parameter list.
            var constructorInfo = typeof(AuthenticationData).GetConstructor(new Type[] { typeof(Guid), typeof(string) });
            typeFactory.RegisterType(typeof(AuthenticationData).FullName, constructorInfo, delegate (object value, ArrayList parametersList)
            {
                var structResultData = (AuthenticationData)value;
                // UserId is added before Token to match that constructor's parameter order;
                // swapping them would pass a string where a Guid is expected.
                parametersList.Add(structResultData.UserId);
                parametersList.Add(structResultData.Token);
            });
        }

        public override void HandleError(ErrorData errorData, Exception ex)
        {
            if (errorData == null)
            {
                throw new ArgumentNullException(nameof(errorData));
            }

            if (ex == null)
            {
                throw new ArgumentNullException(nameof(ex));
            }

            // Only DraneTiaNetException sets Message and Details; other exceptions leave errorData
            // as it came in.
            if (ex is DraneTiaNetException)
            {
                errorData.ErrorNumber = 3;
                errorData.Message = ex.Message;
                errorData.Details = ex.ToString();
            }

            // DataNotFoundException does not derive from DraneTiaNetException, so at most one
            // branch runs, and a 404 sets only ErrorNumber 256.
            if (ex is DataNotFoundException)
            {
                errorData.ErrorNumber = 256;
            }
        }
    }

    /// <summary>
    /// Keeps the settings handed over by CreateServiceFactory and builds a new DraneTiaNetService
    /// from them on each call.
    /// </summary>
    public sealed class DraneTiaNetServiceFactory
    {
        private DraneTiaNetSettings _settings;

        public DraneTiaNetServiceFactory(DraneTiaNetSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            _settings = settings;
        }

        public DraneTiaNetService CreateDraneTiaNetService()
        {
            return new DraneTiaNetService(_settings);
        }
    }

    /// <summary>
    /// ComVisible makes ApiKey and Server readable and settable from COM clients.
    /// </summary>
    [ComVisible(true)]
    public class DraneTiaNetSettings
    {
        public string ApiKey { get; set; }
        public string Server { get; set; }
    }

    /// <summary>
    /// Gives the framework the defaults stored in the application settings.
    /// </summary>
    public sealed class DraneTiaNetSettingsBuilder : SettingsBuilder
    {
        public override object GetDefaultSettings()
        {
            return DraneTiaNetService.GetDefaultAuthenticateSettings();
        }
    }

    /// <summary>
    /// Session identity returned by EndLogOn. The parameterless constructor serves JSON
    /// deserialization, and the (Guid, string) constructor serves the type factory registered in
    /// RegisterTypes.
    /// </summary>
    public class AuthenticationData
    {
        public AuthenticationData()
        {
        }

        public AuthenticationData(Guid id, string token)
        {
            UserId = id;
            Token = token;
        }

        public Guid UserId { get; set; }
        public string Token { get; set; }
    }

    public class Company
    {
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class CompanyUser
    {
        public Guid Id { get; set; }
        public string EmailAddress { get; set; }
        public string FullName { get; set; }
    }

    [Serializable]
    public class DataNotFoundException : Exception
    {
        public DataNotFoundException()
        {
        }

        public DataNotFoundException(string message)
            : base(message)
        {
        }

        public DataNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DataNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The IAsyncResult every Begin method returns. The continuation writes StatusCode, Content and
    /// IsCompleted before signalling AsyncWaitHandle, and End methods read them afterwards.
    /// </summary>
    public class RestResultData : IAsyncResult
    {
        public RestResultData(WaitHandle waitHandle, object asyncState, object data)
        {
            AsyncWaitHandle = waitHandle;
            AsyncState = asyncState;
            Data = data;
        }
        /// <summary>
        /// Zero has no HttpStatusCode name and here means either a transport failure or a request
        /// that has not yet finished.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }
        public string Content { get; set; }
        public object Data { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get; private set; }
        /// <summary>
        /// Always false, because completion is only set inside the send continuation.
        /// </summary>
        public bool CompletedSynchronously => false;
        public bool IsCompleted { get; set; }
    }

    public class SalesInvoiceDetails
    {
        public string InvoicePdf { get; set; }
    }
}
