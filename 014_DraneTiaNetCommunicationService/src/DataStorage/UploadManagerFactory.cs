/*
 * Checks that the authentication parameters and both endpoint URIs are non-null, then creates the
 * library upload manager with the URIs converted to strings and wraps it, so callers depend only
 * on IUploadManager.
 */
using System;
using DraneTia.Shared.Utility.DependencyInjection;
using Galbemex.Net.DataLake.Client.SecurityModels;
using Galbemex.Net.DataLake.Client.Upload;

namespace DraneTia.Net.CommunicationService.DataStorage
{
    [Service]
    public sealed class UploadManagerFactory : IUploadManagerFactory
    {
        public IUploadManager Create(AuthenticationParameters authenticationParameters, Uri authenticationApiUrl, Uri transactionApiUrl)
        {
            if (authenticationParameters == null)
            {
                throw new ArgumentNullException(nameof(authenticationParameters));
            }

            if (authenticationApiUrl == null)
            {
                throw new ArgumentNullException(nameof(authenticationApiUrl));
            }

            if (transactionApiUrl == null)
            {
                throw new ArgumentNullException(nameof(transactionApiUrl));
            }

            return new UploadManagerWrapper(UploadManager.Create(authenticationParameters, authenticationApiUrl.ToString(), transactionApiUrl.ToString()));
        }
    }
}
