// Stand-in for the Workflow client API's document service (see WorkflowSession.cs): saves a stored
// document image into a folder, or shows it in a plain window (run it under Xvfb on Linux).
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Galbemex.Workflow.Client.Api
{
    public sealed class DocumentService : IDisposable
    {
        private string _companyFolder;

        internal DocumentService(string companyFolder)
        {
            _companyFolder = companyFolder;
        }

        public void SaveDocumentImageFile(int documentId, string dir)
        {
            string image = FindImage(documentId);
            Directory.CreateDirectory(dir);
            File.Copy(image, Path.Combine(dir, Path.GetFileName(image)), true);
        }

        /// <summary>Opens the document image in a window of its own and returns once it is shown.</summary>
        public void ShowDocument(int documentId)
        {
            string image = FindImage(documentId);
            Exception failure = null;
            using (var shown = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    try
                    {
                        var form = new Form { Text = "Document " + documentId, Width = 800, Height = 600 };
                        form.Controls.Add(new PictureBox { Image = Image.FromFile(image), SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill });
                        form.Shown += (s, e) => shown.Set();
                        Application.Run(form);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        shown.Set();
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                shown.Wait();
            }
            if (failure != null)
                throw new InvalidOperationException("The document could not be shown: " + failure.Message, failure);
        }

        private string FindImage(int documentId)
        {
            if (_companyFolder == null)
                throw new ObjectDisposedException(nameof(DocumentService));
            string[] found = Directory.GetFiles(_companyFolder, documentId + ".*");
            if (found.Length == 0)
                throw new FileNotFoundException("Document " + documentId + " does not exist.");
            return found[0];
        }

        public void Dispose() => _companyFolder = null;
    }
}
