/*
 * Defines the upload session contract: start a session, upload constrained batches under a format,
 * schema and version, commit, then dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galbemex.Net.DataLake.Models;
using Galbemex.Net.DataLake.Models.Interface;

namespace DraneTia.Net.CommunicationService.DataStorage
{
    public interface IUploadManager : IDisposable
    {
        Task CommitSession();

        Task StartNewSession();
        
        Task Upload<T>(IEnumerable<T> data, string formatId, string schemaId, string defaultVersion) where T : class, ISchema, ITrackableChange, IIdentifiableUpload;
    }
}
