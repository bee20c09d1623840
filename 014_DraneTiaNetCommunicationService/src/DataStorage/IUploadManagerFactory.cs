/*
 * Builds an upload manager from authentication parameters and the authentication and transaction
 * endpoints.
 */
using System;
using Galbemex.Net.DataLake.Client.SecurityModels;

namespace DraneTia.Net.CommunicationService.DataStorage
{
    public interface IUploadManagerFactory
    {
        IUploadManager Create(AuthenticationParameters authenticationParameters, Uri authenticationApiUrl, Uri transactionApiUrl);
    }
}
