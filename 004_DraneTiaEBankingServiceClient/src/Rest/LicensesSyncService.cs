/*
 * Adds, updates, deletes and reads licences, and lists their bank account and PSD2 registrations,
 * through the api/v1 application licence routes. Headers, error mapping and JSON handling all come
 * from RestServiceBase. Each call builds one request and sends it; query methods also deserialize
 * the response body. Listings take a start key and a block size, so callers fetch data in blocks.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using DraneTia.EBanking.RestApi.v1.Contracts.BackOffice;
using DraneTia.EBanking.RestApi.v1.Contracts.GalbemexApplications;

using Newtonsoft.Json.Converters;

using Encoding=System.Text.Encoding;

namespace DraneTia.EBanking.ServiceClient.Rest
{

    internal sealed class LicensesSyncService : RestServiceBase, ILicensesSyncService
    {
        public LicensesSyncService(HttpClient httpClient, ConnectionSettings connectionSettings)
            : base(httpClient, connectionSettings)
        {
        }



        /// <summary>
        /// One POST serves both adding and updating; there is no separate update route here.
        /// </summary>
        public async Task AddOrUpdateLicense(ExternalLicense license, CancellationToken cancellationToken = default)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "api/v1/vismaapplications/licenses"))
            {
                request.Content = GetBodyAsJson(license);
                await ExecuteAsync(request, cancellationToken);
            }
        }



        public async Task DeleteLicense(string license, CancellationToken cancellationToken = default)
        {
            // URL-encoding stops a licence that contains reserved characters from breaking the
            // query string.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, "api/v1/vismaapplications/licenses?"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)))
            {
                await ExecuteAsync(request, cancellationToken);
            }
        }



        public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string startAfterKey, int blockSize, CancellationToken cancellationToken = default)
        {
            // startAfterKey is written as given. A null key with a block size of 100 produces
            // "startAfterKey=&blockSize=100".
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/vismaapplications/accounts?" + nameof(startAfterKey) + "=" + startAfterKey + "&" + nameof(blockSize)+ "=" + blockSize))
            {
                return await ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
            }
        }



        public async Task<IEnumerable<BankAccountRegistrationDto>> GetBankAccountRegistrations(string license, string startAfterKey, int blockSize, CancellationToken cancellationToken = default)
        {
            // Here the licence forms a path segment, so it is URL-encoded. Paging parameters work
            // as in the overload above.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/vismaapplications/licenses/" + System.Web.HttpUtility.UrlEncode(license) + "/accounts?" + nameof(startAfterKey) + "=" + startAfterKey + "&" + nameof(blockSize) + "=" + blockSize))
            {
                return await ExecuteAsync<IEnumerable<BankAccountRegistrationDto>>(request, cancellationToken);
            }
        }



        public async Task<ExternalLicenseDetails> GetLicense(string license, CancellationToken cancellationToken = default)
        {
            // The GET returns ExternalLicenseDetails, a different type from the ExternalLicense
            // that AddOrUpdateLicense posts.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/v1/vismaapplications/licenses?"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license)))
            {
                return await ExecuteAsync<ExternalLicenseDetails>(request, cancellationToken);
            }
        }



        public async Task<IEnumerable<Psd2RegistrationDto>> GetPsd2Registrations(string startAfterKey, int blockSize, string license = null, CancellationToken cancellationToken = default)
        {
            string url = "api/v1/vismaapplications/psd2registrations?" + nameof(startAfterKey) + "=" + startAfterKey + "&" + nameof(blockSize) + "=" + blockSize;
            // Only a null licence leaves the filter off. An empty string still appends "&license="
            // with an empty value.
            if(license != null)
                url += "&"+nameof(license)+"="+System.Web.HttpUtility.UrlEncode(license);

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                return await ExecuteAsync<IEnumerable<Psd2RegistrationDto>>(request, cancellationToken);
            }
        }
    }
}
