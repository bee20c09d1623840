using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using DraneTia.Net.CommunicationService;
using Newtonsoft.Json;
using Stubs.BosFileDrop;
using Xunit;

namespace CommunicationService.Tests
{
    /// <summary>The started service on a free 127.0.0.1 port, with the BOS stand-in serving its folder.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        public ServiceFixture()
        {
            // What the service's config file would set (under the test host Mono reads no
            // applicationSettings): quick retries and timers.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(CommunicationServiceHost).Assembly
                .GetType("DraneTia.Net.CommunicationService.Properties.Settings").GetProperty("Default").GetValue(null);
            // These are set before the host is created and started, so it starts with the short
            // intervals.
            settings["MessageRetryTimeBaseValue"] = 0d;
            settings["RetryWaitTimeAfterError"] = TimeSpan.FromSeconds(0.5);
            settings["ProcessNotificationInterval"] = TimeSpan.FromSeconds(0.2);
            settings["SyncEngineTryStartInterval"] = TimeSpan.FromSeconds(1);
            settings["WaitTimeWhenTopMessageIsNotReadyToBeProcessedAgain"] = TimeSpan.FromSeconds(0.1);
            Folder = Path.Combine(Path.GetTempPath(), "acs-" + Guid.NewGuid().ToString("N"));
            // Process-wide variable; the queues go under Folder so the cleanup removes them too.
            Environment.SetEnvironmentVariable("OPGATEWAY_QUEUES", Path.Combine(Folder, "queues"));
            var data = new DataSet("BOS");
            data.Tables.Add("MESSAGETYPE").Columns.Add("TYPE");
            data.Tables["MESSAGETYPE"].Rows.Add("Invoice");
            Bos = new BosServer(Folder, data);
            Bos.Start();
            Host = new CommunicationServiceHost(Folder, TestPorts.FreePort());
            Host.Start();
            Client = new HttpClient { BaseAddress = new Uri(Host.Url) };
            // The fixture fails if the SyncEngine host has not started within the default 15 s.
            Assert.True(WaitFor(() => Host.SyncEngineHost.IsStarted), "the SyncEngine host did not start");
        }

        public string Folder { get; }
        public BosServer Bos { get; }
        public CommunicationServiceHost Host { get; }
        public HttpClient Client { get; }

        public HttpResponseMessage Send(HttpMethod method, string path, object body = null)
        {
            var request = new HttpRequestMessage(method, path);
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            // Blocks on the send so tests stay synchronous.
            return Client.SendAsync(request).Result;
        }

        public static string Text(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The rows of a BOS table that match, read under the stand-in's lock.</summary>
        public DataRow[] Rows(string table, Func<DataRow, bool> match)
        {
            lock (Bos.Data)
            {
                DataTable found = Bos.Data.Tables[table];
                // A table that does not exist yet gives an empty array, so WaitFor can poll before
                // the service writes it.
                return found == null ? new DataRow[0] : found.Rows.Cast<DataRow>().Where(match).ToArray();
            }
        }

        /// <summary>The folder of a gateway queue.</summary>
        public string Queue(string name)
        {
            return Path.Combine(Folder, "queues", name);
        }

        /// <summary>The messages in a queue's folder, as their files hold them.</summary>
        public XElement[] Queued(string name)
        {
            return Directory.GetFiles(Queue(name), "*.xml").Select(f => XElement.Load(f)).ToArray();
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            // Polls every 100 ms until the deadline.
            for (DateTime until = DateTime.Now.AddSeconds(seconds); DateTime.Now < until; Thread.Sleep(100))
            {
                if (condition())
                {
                    return true;
                }
            }
            // One last check after the deadline, so a condition met during the final sleep still
            // counts.
            return condition();
        }

        public void Dispose()
        {
            Client.Dispose();
            Host.Dispose();
            Bos.Dispose();
            Directory.Delete(Folder, true);
            // This file lies outside Folder, so the recursive delete does not remove it.
            File.Delete(Path.Combine(CustomerInformationController.ACS_PROGRAMDDATA_FOLDER, "AcsSettings.json"));
        }
    }

    /// <summary>
    /// xUnit makes one ServiceFixture for every class in the "service" collection, and those
    /// classes do not run in parallel.
    /// </summary>
    [CollectionDefinition("service")]
    public sealed class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
