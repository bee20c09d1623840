// Stand-in for the maker's Workflow client API (Galbemex.Workflow.Client.Api, not served), which
// 023 calls by reflection inside the workflow client folder. Its document store is the folder
// "Documents" beside this assembly: one folder per company, holding users.txt (lines
// "user=password") and the document images, named by document id (e.g. 1001.png).
using System;
using System.IO;

namespace Galbemex.Workflow.Client.Api
{
    public sealed class WorkflowSession : IDisposable
    {
        private const int Ok = 1, MissingLogonCredentials = 2, LogonFailed = 3;
        private string _companyFolder;

        public static string StoreFolder =>
            Path.Combine(Path.GetDirectoryName(typeof(WorkflowSession).Assembly.Location), "Documents");

        public int Logon(string companyId, string user, string password)
        {
            _companyFolder = null;
            if (string.IsNullOrEmpty(companyId) || string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                return MissingLogonCredentials;
            string folder = Path.Combine(StoreFolder, companyId);
            string users = Path.Combine(folder, "users.txt");
            if (companyId.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(users))
                return LogonFailed;
            foreach (string line in File.ReadAllLines(users))
            {
                if (line == user + "=" + password)
                {
                    _companyFolder = folder;
                    return Ok;
                }
            }
            return LogonFailed;
        }

        public DocumentService GetDocumentService()
        {
            if (_companyFolder == null)
                throw new InvalidOperationException("The session is not logged on.");
            return new DocumentService(_companyFolder);
        }

        public void Dispose() => _companyFolder = null;
    }
}
