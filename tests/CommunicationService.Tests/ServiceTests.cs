using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using DraneTia.Communicator.Communicators;
using DraneTia.Net.CommunicationService;
using DraneTia.Net.CommunicationService.OdpMessaging;
using DraneTia.Net.CommunicationService.SyncEngine;
using Galbemex.Services.OPGateway.Shared;
using Galbemex.SyncEngine.Host.Data;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CommunicationService.Tests
{
    // Each job through the started service's routes or its running processors.
    [Collection("service")]
    public class ServiceTests
    {
        private readonly ServiceFixture _service;

        /// <summary>
        /// xUnit hands every test in the "service" collection the same started host and data, so
        /// each test picks fresh Guid ids to keep its rows and queued messages apart from the
        /// others.
        /// </summary>
        public ServiceTests(ServiceFixture service)
        {
            _service = service;
        }

        /// <summary>
        /// Builds a message that the host accepts as it stands; each refusal below changes one
        /// field. Its single "Batch" property is what the forwarded file is checked for.
        /// </summary>
        private static GalbemexNetMessage Message(string id)
        {
            return new GalbemexNetMessage
            {
                MessageId = id,
                CountryCode = "NL",
                OrganizationNumber = "12345678",
                ProtocolMessageType = "Invoice",
                PayloadMessageType = "Invoice",
                ApplicationIdentifier = "YOUR_APPLICATION_IDENTIFIER",
                IsRequestResponse = true,
                ApplicationDefinedProperties = new[] { new CustomProperty("Batch", "7") },
                Body = "<invoice/>"
            };
        }

        [Fact]
        public void ServesTheReplyQueueAndStops()
        {
            HttpResponseMessage response = _service.Send(HttpMethod.Get, "GalbemexNetQueues");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Single() fails the test if the host lists any queue besides the local reply queue.
            string name = (string)JArray.Parse(ServiceFixture.Text(response)).Single()["Name"];
            // Only the ending is compared, because the full name is a private-queue path that
            // depends on the machine.
            Assert.EndsWith("\\private$\\" + GalbemexNetQueuesController.LocalResponseQueueName, name);

            // a second host on its own port, on a folder no BOS serves: it starts, its SyncEngine
            // cannot, so an MDM synchronisation is refused; then it stops
            string silent = System.IO.Path.Combine(_service.Folder, "silent");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(silent, "Response"));
            using (var client = new HttpClient())
            {
                // FreePort keeps the second host off the shared fixture's port.
                var other = new CommunicationServiceHost(silent, TestPorts.FreePort());
                other.Start();
                Assert.Equal(HttpStatusCode.OK, client.GetAsync(other.Url + "GalbemexNetQueues").Result.StatusCode);
                HttpResponseMessage refused = client.PostAsync(other.Url + "MdmSynchronizations", new StringContent("")).Result;
                Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                Assert.Equal("The SyncEngine is not running.", (string)JObject.Parse(ServiceFixture.Text(refused))["ErrorMessage"]);
                // Disposed by hand rather than by a using block, so the last request runs after
                // the host is gone but while the client is still open.
                other.Dispose();
                // Once the host is disposed nothing listens on the port, so the request itself
                // fails instead of returning a status code.
                Assert.ThrowsAny<Exception>(() => client.GetAsync(other.Url + "GalbemexNetQueues").Result);
            }
        }

        [Fact]
        public void ForwardsADraneTiaMessageToThePlatformAndRefusesIncompleteOnes()
        {
            string id = Guid.NewGuid().ToString();
            Assert.Equal(HttpStatusCode.NoContent, _service.Send(HttpMethod.Post, "GalbemexNetMessages", Message(id)).StatusCode);
            // Single also fails the test if the same id was queued twice.
            XElement sent = _service.Queued(MessageQueues.PlatformQueueName).Single(m => Id(m) == id);
            Assert.Equal("<invoice/>", (string)sent.Element("MessageBody"));
            Assert.Equal("7", sent.Element("MsgContext").Element("ApplicationDefinedProperties").Elements().Single().Value);
            // Replies must come back to the local response queue, so the forwarded context carries
            // that queue's name.
            Assert.EndsWith(GalbemexNetQueuesController.LocalResponseQueueName, (string)sent.Element("MsgContext").Element("ReplyQueueName"));

            // Only the id is missing here, so the refusal has to name the id.
            GalbemexNetMessage noId = Message(null);
            HttpResponseMessage refused = _service.Send(HttpMethod.Post, "GalbemexNetMessages", noId);
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Equal("The message id is required.", (string)JObject.Parse(ServiceFixture.Text(refused))["ErrorMessage"]);

            GalbemexNetMessage stranger = Message(Guid.NewGuid().ToString());
            stranger.ApplicationIdentifier = "someone else";
            refused = _service.Send(HttpMethod.Post, "GalbemexNetMessages", stranger);
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Equal("The message was not sent by DraneTia.", (string)JObject.Parse(ServiceFixture.Text(refused))["ErrorMessage"]);
        }

        // The message id of a message file.
        private static string Id(XElement message)
        {
            return (string)message.Element("MsgContext").Element("MessageID");
        }

        private static IntegrationMessage PlatformMessage(string id, string type, string body, params CustomProperty[] properties)
        {
            var properties1 = new ApplicationCustomProperties();
            properties1.AddRange(properties);
            return new IntegrationMessage(new MessageContext
            {
                MessageID = id,
                CountryCode = "NL",
                OrganizationNumber = "87654321",
                PayloadMessageType = type,
                ApplicationDefinedProperties = properties1
            }, body, null);
        }

        [Fact]
        public void PlatformMessagesGoToBosOrTheSyncEngineWithRetryAndDeadLetter()
        {
            // the sample message, dropped into the receive queue's folder as the gateway would
            string queue = GalbemexNetQueuesController.LocalResponseQueueName;
            // The relative source path needs platform-message.xml in the test output folder.
            File.Copy("platform-message.xml", Path.Combine(_service.Queue(queue), "platform-message.xml"));
            // Receipt runs in the background, so the test polls until the id from the sample file
            // shows up as a row.
            Assert.True(ServiceFixture.WaitFor(() => _service.Rows("RECEIVEDMESSAGE", r => (string)r["MESSAGEID"] == "5d0c1a8e-4b7f-4e52-9a61-2f3c8d9e0b17").Length == 1));
            Assert.Equal("<invoice no=\"1001\"/>", _service.Rows("RECEIVEDMESSAGE", r => (string)r["ORGANIZATION"] == "87654321").Single()["BODY"]);

            string customer = Guid.NewGuid().ToString("N");
            // A Customer message with a PUBLICID ends up as an MDMENTITY row, with the body stored
            // unchanged, rather than as a received message.
            MSMQUtil.SendTransactedMessages(new[] { PlatformMessage(customer, "Customer", "{\"name\":\"Jansen\"}", new CustomProperty("PUBLICID", customer)) }, new[] { customer }, queue, 0);
            Assert.True(ServiceFixture.WaitFor(() => _service.Rows("MDMENTITY", r => (string)r["PUBLICID"] == customer).Length == 1));
            Assert.Equal("{\"name\":\"Jansen\"}", _service.Rows("MDMENTITY", r => (string)r["PUBLICID"] == customer).Single()["SERIALIZEDDATA"]);

            // not due yet (NEXTTRYDATETIME ahead): goes to the back of the queue, not to BOS
            string later = Guid.NewGuid().ToString();
            // InvariantCulture, so the time string is written the same way whatever the machine's
            // culture is.
            MSMQUtil.SendTransactedMessages(new[] { PlatformMessage(later, "Invoice", "<invoice no='2'/>",
                new CustomProperty("NEXTTRYDATETIME", DateTime.Now.AddHours(1).ToString(System.Globalization.CultureInfo.InvariantCulture))) }, new[] { later }, queue, 0);

            // BOS refuses an unknown message type: retried with a count, then dead-lettered
            string unknown = Guid.NewGuid().ToString();
            MSMQUtil.SendTransactedMessages(new[] { PlatformMessage(unknown, "Unknown", "?") }, new[] { unknown }, queue, 0);
            Func<XElement[]> deadLetters = () => _service.Queued(GalbemexNetQueuesController.DeadLetterQueueName);
            Assert.True(ServiceFixture.WaitFor(() => deadLetters().Any(m => Id(m) == unknown)));
            XElement dead = deadLetters().Single(m => Id(m) == unknown);
            // The dead-lettered copy carries no application properties, so no retry count is kept
            // on it.
            Assert.Empty(dead.Element("MsgContext").Element("ApplicationDefinedProperties").Elements());
            Assert.Empty(_service.Rows("RECEIVEDMESSAGE", r => (string)r["MESSAGEID"] == unknown));
            // Even after the unknown message has been dead-lettered, the not-due one has neither
            // reached BOS nor been dead-lettered.
            Assert.Empty(_service.Rows("RECEIVEDMESSAGE", r => (string)r["MESSAGEID"] == later));
            Assert.DoesNotContain(deadLetters(), m => Id(m) == later);
        }

        [Fact]
        public void MdmSynchronizationSendsChangesRestoresAndReportsProgress()
        {
            string changed = Guid.NewGuid().ToString("N");
            string restored = Guid.NewGuid().ToString("N");
            // The DataSet is shared with the running host, so rows are added under a lock on it.
            lock (_service.Bos.Data)
            {
                DataTable mdm = _service.Bos.Data.Tables["MDMENTITY"];
                // Organisation "555" is used only by this test, so the notifications and restore
                // rows checked below belong to it.
                mdm.Rows.Add("NL", "555", "Supplier", changed, "{\"name\":\"Smit\"}", true, false);
                _service.Bos.Data.Tables["MDMRESTORE"].Rows.Add("NL", "555", "Supplier");
                // Only MDMENTITY's rows are set to Unchanged; the MDMRESTORE row stays Added.
                mdm.AcceptChanges();
            }

            Assert.Equal(HttpStatusCode.NoContent, _service.Send(HttpMethod.Post, "MdmSynchronizations").StatusCode);
            Assert.True(ServiceFixture.WaitFor(() => _service.Rows("MDMNOTIFICATION", r => (string)r["ORGANIZATIONNUMBER"] == "555").Length > 0));
            // Last() takes the newest notification, and the run must end with OperationDone.
            Assert.Equal("OperationDone", _service.Rows("MDMNOTIFICATION", r => (string)r["ORGANIZATIONNUMBER"] == "555").Last()["NOTIFICATIONCODE"]);
            // The changed entity went out to the platform queue with its public id as a custom
            // property.
            Assert.Contains(_service.Queued(MessageQueues.PlatformQueueName), m => m.Descendants("CustomProperty").Any(p => p.Value == changed));

            // the restore wrote the synchronised supplier back through BOS
            Assert.True(ServiceFixture.WaitFor(() => _service.Rows("MDMENTITY", r => (string)r["PUBLICID"] == changed && !(bool)r["CHANGED"]).Length == 1));
            // Once the restore is done, its request row is gone.
            Assert.Empty(_service.Rows("MDMRESTORE", r => (string)r["ORGANIZATIONNUMBER"] == "555"));
        }

        [Fact]
        public void EntityPersistenceCountsGetsDeletesAndUpdatesThroughBos()
        {
            // A fresh organisation number keeps the counts below free of products from other runs.
            var company = new Company { CountryCode = "BE", OrganisationNumber = Guid.NewGuid().ToString("N") };
            // This goes straight to the BOS folder through a FileCommunicator of its own, not
            // through the host's routes.
            using (var sender = new BosMessageSender(new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = _service.Folder })))
            {
                var persistence = new DraneTiaEntityPersistence(sender);
                var parser = MasterDataTypes.GetData("Product").Parser;
                persistence.Update(company, new[]
                {
                    Tuple.Create(new EntityId { PublicId = "p1", Type = "Product" }, parser.Parse("{\"sku\":1}")),
                    Tuple.Create(new EntityId { PublicId = "p2", Type = "Product" }, parser.Parse("{\"sku\":2}")),
                });
                Assert.Equal(2, persistence.Count(company, "Product"));
                // The ids come back in the order they were stored.
                Assert.Equal(new[] { "p1", "p2" }, persistence.GetIds(company, "Product").Select(i => i.PublicId));
                var entities = persistence.Get(company, "Product", true).ToList();
                Assert.Equal("{\"sku\":2}", parser.Serialize(entities[1].Item2));

                persistence.Delete(company, new[] { new EntityId { PublicId = "p1", Type = "Product" } });
                Assert.Equal(1, persistence.Count(company, "Product"));
                // Deleting by type removes everything that is left, so the count drops from 1 to
                // 0.
                persistence.Delete(company, "Product");
                Assert.Equal(0, persistence.Count(company, "Product"));
            }
        }

        [Fact]
        public void DataStorageSynchronizationIsRefusedByTheVlsLicenceCheck()
        {
            // A blank company code is refused at once, before any job starts.
            var refused = _service.Send(HttpMethod.Post, "DataStorageSynchronizations", new { CompanyCode = " ", DateTo = DateTime.Today, UserName = "anna" });
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Equal("The company code is required.", (string)JObject.Parse(ServiceFixture.Text(refused))["ErrorMessage"]);

            string user = Guid.NewGuid().ToString("N");
            // The request is accepted with 204 and the job fails afterwards, so its outcome shows
            // only in DATASTORAGERESULT.
            Assert.Equal(HttpStatusCode.NoContent, _service.Send(HttpMethod.Post, "DataStorageSynchronizations", new { CompanyCode = "100", DateTo = DateTime.Today, UserName = user }).StatusCode);
            Assert.True(ServiceFixture.WaitFor(() => _service.Rows("DATASTORAGERESULT", r => (string)r["USERNAME"] == user).Length == 1));
            DataRow result = _service.Rows("DATASTORAGERESULT", r => (string)r["USERNAME"] == user).Single();
            // SUCCESSFUL is stored as the string "false", not as a bool.
            Assert.Equal("false", result["SUCCESSFUL"]);
            Assert.Contains("the VLS licence is not activated", (string)result["ERRORMESSAGE"]);
            Assert.Empty(Galbemex.Net.DataLake.Client.Upload.UploadManager.Committed);
        }

        [Fact]
        public void TaskSettingsSwitchThePeriodicTaskExecution()
        {
            // Turning tasks on starts a periodic loop; two more executions prove that it repeats.
            Assert.Equal(HttpStatusCode.NoContent, _service.Send(HttpMethod.Put, "tasksettings", new { ProcessTasks = true }).StatusCode);
            int before = _service.Bos.ExecutedTasks;
            Assert.True(ServiceFixture.WaitFor(() => _service.Bos.ExecutedTasks >= before + 2));

            Assert.Equal(HttpStatusCode.NoContent, _service.Send(HttpMethod.Put, "tasksettings", new { ProcessTasks = false }).StatusCode);
            // The first pause lets a run already under way finish before the count is taken;
            // during the second pause the count must not grow.
            System.Threading.Thread.Sleep(800);
            int stopped = _service.Bos.ExecutedTasks;
            System.Threading.Thread.Sleep(800);
            Assert.Equal(stopped, _service.Bos.ExecutedTasks);
        }

        [Fact]
        public void CustomerInformationIsStoredAndAnsweredForItsSerialNumber()
        {
            var certificate = new X509Certificate2("signer.pfx", "secret");
            // The certificate's simple name is the serial number the stored information is looked
            // up by.
            string serial = certificate.GetNameInfo(X509NameType.SimpleName, false);
            string data = Convert.ToBase64String(certificate.RawData);
            Assert.Equal(HttpStatusCode.NoContent, _service.Send(HttpMethod.Put, "customerinformation", new { CertificateData = data, CertificateDataWeb = data }).StatusCode);

            HttpResponseMessage response = _service.Send(HttpMethod.Get, "customerinformation?SerialNumber=" + Uri.EscapeDataString(serial));
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            JObject information = JObject.Parse(ServiceFixture.Text(response));
            Assert.Equal("5.1.0.0", (string)information["CommunicationServiceVersion"]);
            Assert.Equal(data, (string)information["CertificateData"]);

            // A serial number with no stored information is refused rather than answered empty.
            Assert.Equal(HttpStatusCode.BadRequest, _service.Send(HttpMethod.Get, "customerinformation?SerialNumber=OTHER-1").StatusCode);
        }
    }
}
