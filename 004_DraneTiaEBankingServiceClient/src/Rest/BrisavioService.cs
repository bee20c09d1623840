/*
 * Calls the licence, registration and account endpoints under api/v1/brisavio through
 * RestServiceBase. The base supplies the Accept-Language header, maps non-success status codes to
 * exceptions and deserializes the JSON. Each method builds one HttpRequestMessage, sends it and
 * disposes it when the call ends. The class keeps no state of its own beyond what the base holds.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using DraneTia.EBanking.RestApi.v1.Contracts;
using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.Brisavio;

namespace DraneTia.EBanking.ServiceClient.Rest
{
    /// <summary>
    /// Client for the Brisavio endpoints; same shape as the licence sync client but under api/v1/brisavio
    /// and with LicenseDto payloads.
    /// </summary>
    internal sealed class BrisavioService : RestServiceBase, IBrisavioSyncService
    {
        /// <summary>
        /// Both arguments go straight to the base, which throws ArgumentNullException for a null
        /// connectionSettings.
        /// </summary>
        public BrisavioService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }



        public async Task<LicenseActivationResult> ActivateLicense(BrisavioLicenseActivationRequest brisavioLicenseActivationRequest, CancellationToken cancellationToken = default)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/brisavio/registrations"))
            {
                // The activation request is serialized with enum values written as their names.
                request.Content = GetBodyAsJson(brisavioLicenseActivationRequest);
                LicenseActivationResultInternal result = await ExecuteAsync<LicenseActivationResultInternal>(request, cancellationToken);

                // The server sends the certificate as a Base64 string, which is decoded to bytes
                // here after ExecuteAsync returns. A malformed string therefore throws
                // FormatException rather than ServiceException, and a null one throws
                // ArgumentNullException.
                return new LicenseActivationResult
                {
                    Certificate = Convert.FromBase64String(result.Certificate)
                };
            }
        }



        public async Task AddOrUpdateLicense(LicenseDto license, CancellationToken cancellationToken = default)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/brisavio/licenses"))
            {
                request.Content = GetBodyAsJson(license);
                // Only the status code matters: a non-success code throws inside the base, and the
                // returned response is not read.
                await ExecuteAsync(request, cancellationToken);
            }
        }



        public async Task DeleteLicense(string license, CancellationToken cancellationToken = default)
        {
            // The licence is URL-encoded in the query string, so characters such as '&' or spaces
            // cannot split it into extra parameters.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, "api/v1/brisavio/licenses?"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)))
            {
                await ExecuteAsync(request, cancellationToken);
            }
        }



        public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey, int blockSize, CancellationToken cancellationToken = default)
        {
            // This overload pages over all licences. startAfterKey and blockSize go into the query
            // string as given, and a null startAfterKey is sent as an empty value.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/brisavio/accounts?"+nameof(startAfterKey) +"=" +startAfterKey+"&"+nameof(blockSize)+"="+blockSize))
            {
                return await this.ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
            }
        }



        public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string license, string startAfterKey, int blockSize, CancellationToken cancellationToken = default)
        {
            // Here the licence forms a path segment, so it is URL-encoded. Paging works as in the
            // overload above.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/brisavio/licenses/" + System.Web.HttpUtility.UrlEncode(license) + "/accounts?" + nameof(startAfterKey) + "=" + startAfterKey + "&" + nameof(blockSize) + "=" + blockSize))
            {
                return await this.ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
            }
        }



        public async Task<LicenseDto> GetLicense(string license, CancellationToken cancellationToken = default)
        {
            // Uses the same query form as DeleteLicense, but as a GET whose body is deserialized
            // into a LicenseDto.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/brisavio/licenses?"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)))
            {
                return await this.ExecuteAsync<LicenseDto>(request, cancellationToken);
            }
        }
    }
}
