using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using DraneTia.DocumentCenter.Integration.InvoiceViewer;
using Microsoft.Win32;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// A workflow client folder with the Workflow API stand-in and one company's documents, named in
    /// the registry key that 016 reads (Mono keeps the registry in files).
    /// </summary>
    public sealed class WorkflowClientFolder : IDisposable
    {
        public WorkflowClientFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "workflow-client-" + Guid.NewGuid().ToString("N"));
            string company = Path.Combine(Folder, "Documents", "ACME");
            Directory.CreateDirectory(company);
            // The API assembly is copied from the test output folder, so it must be built next to
            // the tests.
            string api = Path.Combine(Path.GetDirectoryName(typeof(WorkflowClientFolder).Assembly.Location), "Galbemex.Workflow.Client.Api.dll");
            File.Copy(api, Path.Combine(Folder, Path.GetFileName(api)));
            // Logons are read from lines of the form user=password. Invoices are read as
            // <number>.png in the company folder.
            File.WriteAllLines(Path.Combine(company, "users.txt"), new[] { "anna=secret" });
            using (var image = new Bitmap(40, 30))
                image.Save(Path.Combine(company, "1001.png"), ImageFormat.Png);
            // ClientInstallPath points the viewer at this folder. Dispose deletes the key again,
            // and passing false means a missing key does not throw.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Galbemex\Workflow"))
                key.SetValue("ClientInstallPath", Folder);
        }

        public string Folder { get; }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Galbemex\Workflow", false);
        }
    }

    /// <summary>
    /// The class fixture gives all tests here one shared folder and one registry key.
    /// </summary>
    public class InvoiceViewerTests : IClassFixture<WorkflowClientFolder>
    {
        private readonly WorkflowClientFolder _client;

        public InvoiceViewerTests(WorkflowClientFolder client)
        {
            _client = client;
        }

        [Fact]
        public void SavesTheInvoiceImageToTheFolder()
        {
            string dir = Path.Combine(_client.Folder, "saved");
            // An empty string means success. Failures come back as message text instead, as the
            // logon test shows.
            Assert.Equal("", new InvoiceViewer().SaveInvoice("ACME", 1001, "anna", "secret", dir));
            Assert.Equal(File.ReadAllBytes(Path.Combine(_client.Folder, "Documents", "ACME", "1001.png")), File.ReadAllBytes(Path.Combine(dir, "1001.png")));
        }

        [Fact]
        public void ShowsTheInvoiceInAWindow()
        {
            Assert.Equal("", new InvoiceViewer().ShowInvoice("ACME", 1001, "anna", "secret"));
            // A missing invoice is thrown rather than returned as text. It arrives as a
            // TargetInvocationException wrapping a FileNotFoundException.
            var missing = Assert.Throws<TargetInvocationException>(() => new InvoiceViewer().ShowInvoice("ACME", 999, "anna", "secret"));
            Assert.IsType<FileNotFoundException>(missing.InnerException);
        }

        [Fact]
        public void AWrongLogonGivesTheLogonFailure()
        {
            var viewer = new InvoiceViewer();
            Assert.Equal("Failed to logon to workflow session: LogonFailed", viewer.SaveInvoice("ACME", 1001, "anna", "wrong", _client.Folder));
            // An empty password reports MissingLogonCredentials, not LogonFailed.
            Assert.Equal("Failed to logon to workflow session: MissingLogonCredentials", viewer.ShowInvoice("ACME", 1001, "anna", ""));
        }
    }
}
