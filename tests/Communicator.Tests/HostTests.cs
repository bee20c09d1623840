using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using DraneTia.Communicator.Communicators;
using DraneTia.Communicator.Events;
using DraneTia.Communicator.Managers;
using DraneTia.Communicator.Requests;
using Stubs.BosFileDrop;
using Xunit;

namespace Communicator.Tests
{
    // The parts a host uses beside the requests: its config sections, the licence check, the event
    // folder and request signing.
    public class HostTests
    {
        [Fact]
        public void DefaultCommunicatorComesFromTheConfigAndTheLicenceCheckRefuses()
        {
            // The server needs the full path, while the config's ScriptPath is the relative
            // "bos-config", so the test must run from its output folder.
            string folder = Path.GetFullPath("bos-config");
            using (var bos = new BosServer(folder, FileCommunicatorTests.BosData()))
            {
                bos.Start();
                // The host names its section (under the test host Mono answers the section search
                // through the System.Web config system, which does not see this config file).
                ConnectionManager.CurrentConfiguration = "bosFile";

                var status = RequestFactory.Instance.CreateRequest<DraneTiaBosStatusRequest, DraneTiaBosStatusResponse>();
                var communicator = Assert.IsType<FileCommunicator>(status.Communicator);
                Assert.Equal("bos-config", communicator.ScriptPath);
                Assert.Equal(30, communicator.TimeOut);
                Assert.Equal("100", status.Administration);
                Assert.Equal("api", status.LoginUserName);
                Assert.True(status.Execute().MessageCount >= 1);

                // Without a licence the module check answers false and the serial number is empty.
                Assert.False(LicenseManager.GetMod("Payroll"));
                Assert.Equal(string.Empty, LicenseManager.SerialNr);
            }

            // The COM section's configuration; the COM transport itself needs Windows COM.
            var com = (ComCommunicatorConfiguration)ConfigurationManager.GetSection("bosCom");
            Assert.Equal(@"C:\DraneTia\System", com.SystemTablesLocation);
            Assert.Equal("100", com.AdministrationCode);
        }

        [Fact]
        public void EventWatcherRaisesEventReceivedForEachEventFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "bos-events-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // A bare "*" mask is refused, and a missing folder fails at construction rather
                // than on the first event.
                Assert.Throws<ArgumentException>(() => new FileEventWatcher(folder, "*"));
                Assert.Throws<DirectoryNotFoundException>(() => new FileEventWatcher(Path.Combine(folder, "none"), "orders"));

                var received = new System.Collections.Concurrent.ConcurrentQueue<string>();
                using (var watcher = new FileEventWatcher(new FileCommunicatorConfiguration { EventPath = folder, EventFileMask = "orders" }))
                {
                    watcher.EventReceived += (s, e) => received.Enqueue(new StreamReader(e.EventContents).ReadToEnd());
                    // other.evt does not match the "orders" mask, so it must stay untouched.
                    File.WriteAllText(Path.Combine(folder, "other.evt"), "not ours");
                    File.WriteAllText(Path.Combine(folder, "orders.evt"), "order 17 changed");
                    // Polls for up to ten seconds.
                    for (int i = 0; i < 100 && received.IsEmpty; i++)
                    {
                        Thread.Sleep(100);
                    }
                }
                Assert.Equal(new[] { "order 17 changed" }, received);
                // A handled event file is deleted.
                Assert.False(File.Exists(Path.Combine(folder, "orders.evt")));
                Assert.True(File.Exists(Path.Combine(folder, "other.evt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EventWatcherHandsFilesAlreadyWaitingToItsHandler()
        {
            string folder = Path.Combine(Path.GetTempPath(), "bos-events-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The file is written before the watcher exists; it still reaches the handler that
                // subscribes after construction.
                File.WriteAllText(Path.Combine(folder, "orders.evt"), "order 18 changed");
                var received = new System.Collections.Concurrent.ConcurrentQueue<string>();
                using (var watcher = new FileEventWatcher(folder, "orders"))
                {
                    watcher.EventReceived += (s, e) => received.Enqueue(new StreamReader(e.EventContents).ReadToEnd());
                    for (int i = 0; i < 50 && received.IsEmpty; i++)
                    {
                        Thread.Sleep(100);
                    }
                }
                Assert.Equal(new[] { "order 18 changed" }, received);
                Assert.False(File.Exists(Path.Combine(folder, "orders.evt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SignedRequestIsVerifiedWithTheCertificate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "bos-" + Guid.NewGuid().ToString("N"));
            using (var bos = new BosServer(folder, FileCommunicatorTests.BosData()))
            {
                bos.Start();
                var certificate = new X509Certificate2("signer.pfx", "secret", X509KeyStorageFlags.Exportable);
                var communicator = new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = folder });
                var status = RequestFactory.Instance.CreateRequest<DraneTiaBosStatusRequest, DraneTiaBosStatusResponse>(communicator);
                status.SigningCertificate = certificate;
                status.Execute();

                // The request is signed with RSA-SHA256.
                Assert.Contains("rsa-sha256", bos.LastRequest);
                Assert.True(XmlRequestSigner.VerifyXml(bos.LastRequest, certificate));
                // Changing an element name breaks the signature.
                Assert.False(XmlRequestSigner.VerifyXml(bos.LastRequest.Replace("EBUSSTATRQ", "LICENSERQ"), certificate));
                // A certificate rebuilt from RawData has no private key, so it cannot become the
                // signing certificate.
                Assert.Throws<ArgumentException>(() => status.SigningCertificate = new X509Certificate2(certificate.RawData));
            }
            // The folder is deleted after the using block, once the server has stopped.
            Directory.Delete(folder, true);
        }
    }
}
