// Stand-in for the maker's DataLake client library (Galbemex.Net.DataLake), not served: the
// authentication parameters, the upload manager and the model interfaces the communication service
// (014) uses. The upload manager takes a session, the uploads and the commit, and keeps committed
// sessions in UploadManager.Committed, where the caller reads them. LedgerEntry is a data type BOS
// can name for upload.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galbemex.Net.DataLake.Client.SecurityModels;
using Galbemex.Net.DataLake.Client.Upload.Messages;
using Galbemex.Net.DataLake.Models.Interface;

namespace Galbemex.Net.DataLake.Models.Interface
{
    public interface ISchema
    {
    }

    public interface ITrackableChange
    {
    }

    public interface IIdentifiableUpload
    {
    }
}

namespace Galbemex.Net.DataLake.Models
{
    public class LedgerEntry : ISchema, ITrackableChange, IIdentifiableUpload
    {
        public const string SchemaId = "ledgerentry";
        public string Id { get; set; }
        public string Account { get; set; }
        public decimal Amount { get; set; }
    }
}

namespace Galbemex.Net.DataLake.Client.SecurityModels
{
    public class AuthenticationParameters
    {
    }

    public class OnPremiseAuthenticationParameters : AuthenticationParameters
    {
        public string ExtId { get; set; }
        public string LicenseKey { get; set; }
        public string Name { get; set; }
        public string Uri { get; set; }
        public string Signature { get; set; }

        public string GetCredentialsStringToSign()
        {
            return string.Join("|", ExtId, LicenseKey, Name, Uri);
        }
    }
}

namespace Galbemex.Net.DataLake.Client.Upload.Messages
{
    public sealed class UploadBatch
    {
        public string FormatId { get; set; }
        public string SchemaId { get; set; }
        public string Version { get; set; }
        public List<object> Items { get; set; }
    }

    public sealed class UploadSession
    {
        public AuthenticationParameters Authentication { get; set; }
        public string AuthenticationUrl { get; set; }
        public string TransactionUrl { get; set; }
        public List<UploadBatch> Batches { get; } = new List<UploadBatch>();
    }
}

namespace Galbemex.Net.DataLake.Client.Serialization
{
    public static class UploadFormats
    {
        public const string VismaXml = "vismaxml";
    }
}

namespace Galbemex.Net.DataLake.Client.Upload
{
    public sealed class UploadManager : IDisposable
    {
        public static readonly List<UploadSession> Committed = new List<UploadSession>();
        private readonly AuthenticationParameters _authentication;
        private readonly string _authenticationUrl;
        private readonly string _transactionUrl;
        private UploadSession _session;

        private UploadManager(AuthenticationParameters authentication, string authenticationUrl, string transactionUrl)
        {
            _authentication = authentication;
            _authenticationUrl = authenticationUrl;
            _transactionUrl = transactionUrl;
        }

        public static UploadManager Create(AuthenticationParameters authentication, string authenticationUrl, string transactionUrl)
        {
            return new UploadManager(authentication, authenticationUrl, transactionUrl);
        }

        public Task StartNewSession()
        {
            var signed = _authentication as OnPremiseAuthenticationParameters;
            if (signed == null || string.IsNullOrEmpty(signed.Signature))
            {
                throw new UnauthorizedAccessException("The authentication is not signed.");
            }
            _session = new UploadSession { Authentication = _authentication, AuthenticationUrl = _authenticationUrl, TransactionUrl = _transactionUrl };
            return Task.CompletedTask;
        }

        public Task Upload<T>(IEnumerable<T> data, string formatId, string schemaId, string defaultVersion) where T : class, ISchema, ITrackableChange, IIdentifiableUpload
        {
            Session().Batches.Add(new UploadBatch { FormatId = formatId, SchemaId = schemaId, Version = defaultVersion, Items = data.Cast<object>().ToList() });
            return Task.CompletedTask;
        }

        public Task CommitSession()
        {
            lock (Committed)
            {
                Committed.Add(Session());
            }
            _session = null;
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            _session = null;
        }

        private UploadSession Session()
        {
            return _session ?? throw new InvalidOperationException("No upload session started.");
        }
    }
}
