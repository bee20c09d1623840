using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using DraneTia.Net.CommunicationService.Client;
using Xunit;

namespace CommunicationService.Tests
{
    // The service as DraneTia reaches it: through the 021 client.
    [Collection("service")]
    public class ClientTests
    {
        private readonly ServiceFixture _service;

        public ClientTests(ServiceFixture service)
        {
            _service = service;
        }

        [Fact]
        public void ClientChecksTheConnectionAndReadsTheCustomerInformation()
        {
            var client = new CommunicationServiceClient();
            var certificate = new X509Certificate2("signer.pfx", "secret");
            // The serial is the certificate's simple name; the service compares it with the
            // customer information set next.
            string serial = certificate.GetNameInfo(X509NameType.SimpleName, false);
            // This must precede CanConnect, which checks the serial against these settings.
            client.UpdateAcsSettings(_service.Host.Url, new AcsSettings { CertificateData = Convert.ToBase64String(certificate.RawData) });

            Assert.Equal(AcsConnectResult.ConnectionSuccessful, client.CanConnect(_service.Host.Url, "5.0", serial));
            // Version 5.2 is refused where 5.0 is accepted.
            Assert.Equal(AcsConnectResult.WrongVersion, client.CanConnect(_service.Host.Url, "5.2", serial));
            Assert.Equal(AcsConnectResult.WrongSerialNumber, client.CanConnect(_service.Host.Url, "5.0", "OTHER-1"));
            // A port with nothing listening gives ConnectionFailed instead of an exception.
            Assert.Equal(AcsConnectResult.ConnectionFailed, client.CanConnect("http://127.0.0.1:" + TestPorts.FreePort() + "/", "5.0", serial));
            Assert.Equal(Convert.ToBase64String(certificate.RawData), client.GetCustomerInformation(_service.Host.Url, serial).CertificateData);
        }

        [Fact]
        public void ClientStartsTasksAndSynchronisations()
        {
            var client = new CommunicationServiceClient();
            // The fixture is shared across the collection, so the counter may already be above
            // zero; only an increase is checked.
            int before = _service.Bos.ExecutedTasks;
            client.UpdateTaskSettings(_service.Host.Url, new TaskSettings { ProcessTasks = true });
            Assert.True(ServiceFixture.WaitFor(() => _service.Bos.ExecutedTasks > before));
            // Tasks are switched off again so they don't keep running for the other tests in the
            // collection.
            client.UpdateTaskSettings(_service.Host.Url, new TaskSettings { ProcessTasks = false });

            client.StartMdmSynchronization(_service.Host.Url);

            // A unique user name singles out this test's row in the shared BOS data.
            string user = Guid.NewGuid().ToString("N");
            client.StartDataStorageSynchronization(_service.Host.Url, new DataStorageSynchronizationSettings { CompanyCode = "100", DateTo = DateTime.Today, UserName = user });
            Assert.True(ServiceFixture.WaitFor(() => _service.Rows("DATASTORAGERESULT", r => (string)r["USERNAME"] == user).Length == 1));
            // The result is stored as the string "false", not a boolean.
            Assert.Equal("false", _service.Rows("DATASTORAGERESULT", r => (string)r["USERNAME"] == user).Single()["SUCCESSFUL"]);

            var refused = Assert.Throws<CommunicationServiceException>(() =>
                client.StartDataStorageSynchronization(_service.Host.Url, new DataStorageSynchronizationSettings { CompanyCode = "", DateTo = DateTime.Today }));
            Assert.Equal("BadRequest - The company code is required.", refused.Message);
        }
    }
}
