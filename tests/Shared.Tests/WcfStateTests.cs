using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using DraneTia.Shared.Communication;
using DraneTia.Shared.Service;
using DraneTia.Shared.Utility.DependencyInjection;
using SoapStandIn;
using Xunit;

namespace DraneTia.Shared.Tests
{
    [ServiceContract]
    public interface ICounterService
    {
        [OperationContract]
        string Count(string name);
    }

    public interface ICounterChannel : ICounterService, IClientChannel
    {
    }

    /// <summary>
    /// nameof keeps the handler names in step with the private methods if they are renamed.
    /// </summary>
    [WcfState(OperationBeginningHandler = nameof(OnBeginning), OperationEndedHandler = nameof(OnEnded))]
    public class CounterService : ICounterService
    {
        public readonly List<string> Events = new List<string>();
        public readonly DependencyContainer Container = new DependencyContainer();
        public Tracked Last;

        public CounterService()
        {
            // PerRequest: repeated Resolve calls within one operation return the same instance,
            // and the next operation gets a new one.
            Container.AddComponent("tracked", typeof(Tracked), LifestyleType.PerRequest);
        }

        public string Count(string name)
        {
            Last = Container.Resolve<Tracked>();
            Events.Add("call " + name + " " + ReferenceEquals(Last, Container.Resolve<Tracked>()));
            return name;
        }

        private void OnBeginning(object sender, WcfOperationEventArgs e) => Events.Add("begin");
        /// <summary>
        /// Expected to be False, so the per-request instance is not yet disposed when the ended
        /// handler runs.
        /// </summary>
        private void OnEnded(object sender, WcfOperationEventArgs e) => Events.Add("end " + Last.Disposed);
    }

    public class WcfStateTests
    {
        [Fact]
        public void OperationEventsAndPerRequestInstancesFollowTheOperation()
        {
            var service = new CounterService();
            int port = SoapServer.FreePort();
            using (var server = new SoapServer(typeof(ICounterService), service, port, "Counter.svc"))
            {
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.GetCertHashString() == server.Certificate.GetCertHashString();
                var settings = new ConnectionSettings { BaseAddress = "https://127.0.0.1:" + port + "/", OpenTimeout = TimeSpan.FromSeconds(20), CloseTimeout = TimeSpan.FromSeconds(20), SendTimeout = TimeSpan.FromSeconds(20), MaxReceivedMessageSize = 65536 };
                using (var factory = new ServiceFactory<ConnectionSettings>(settings, null))
                {
                    var client = factory.CreateService<ICounterChannel>("Counter.svc");
                    client.Count("a");
                    var first = service.Last;
                    client.Count("b");
                    Assert.NotSame(first, service.Last);
                    // The first operation's instance has been disposed by the time the second
                    // operation completes.
                    Assert.True(first.Disposed);
                }
            }
            // Each operation gives begin, then the call, then end, and the second Resolve in each
            // call returned the same instance.
            Assert.Equal(new[] { "begin", "call a True", "end False", "begin", "call b True", "end False" }, service.Events);
        }
    }
}
