/*
 * Adapts the library upload manager to IUploadManager by forwarding each session call and owning
 * its disposal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galbemex.Net.DataLake.Client.Serialization;
using Galbemex.Net.DataLake.Client.Upload;
using Galbemex.Net.DataLake.Client.Upload.Messages;
using Galbemex.Net.DataLake.Models;
using Galbemex.Net.DataLake.Models.Interface;

namespace DraneTia.Net.CommunicationService.DataStorage
{
    public sealed class UploadManagerWrapper : IUploadManager
    {
        private UploadManager _uploadManager;

        public UploadManagerWrapper(UploadManager uploadManager)
        {
            if (uploadManager == null)
            {
                throw new ArgumentNullException(nameof(uploadManager));
            }

            _uploadManager = uploadManager;
        }

        public async Task CommitSession()
        {
            await _uploadManager.CommitSession();
        }

        public async Task StartNewSession()
        {
            await _uploadManager.StartNewSession();
        }

        /// <summary>
        /// Declares the same constraints on T as the interface so the call can forward straight to
        /// the library Upload.
        /// </summary>
        public async Task Upload<T>(IEnumerable<T> data, string formatId, string schemaId, string defaultVersion) where T : class, ISchema, ITrackableChange, IIdentifiableUpload
        {
            await _uploadManager.Upload(data, formatId, schemaId, defaultVersion);
        }

        /// <summary>
        /// Nulling the field makes a second Dispose call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_uploadManager != null)
            {
                _uploadManager.Dispose();
                _uploadManager = null;
            }
        }
    }
}
