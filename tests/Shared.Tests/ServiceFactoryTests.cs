using System;
using System.Net;
using System.ServiceModel;
using DraneTia.Shared.Service;
using SoapStandIn;
using Xunit;

namespace DraneTia.Shared.Tests
{
    [ServiceContract]
    public interface IGreetingService
    {
        [OperationContract]
        string Greet(string name);
    }

    // The client side asks for the contract together with IClientChannel, as generated clients do.
    // Mono reports a channel's type as the first of the interfaces it was cast to, and Castle's
    // proxy constructor is bound by that type; with this interface it is always the one asked for.
    public interface IGreetingChannel : IGreetingService, IClientChannel
    {
    }

    public class GreetingService : IGreetingService
    {
        public string Greet(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new FaultException("A name is required.");
            return "Hello " + name;
        }
    }

    public class ServiceFactoryTests
    {
        private sealed class NotFoundResolver : IFaultExceptionResolver
        {
            /// <summary>
            /// Only faults whose message contains "required" become ArgumentException. Returning
            /// null leaves the factory's default ServiceException.
            /// </summary>
            public Exception ResolveFault(FaultException faultException) =>
                faultException.Message.Contains("required") ? new ArgumentException(faultException.Message) : null;
        }

        private static T Call<T>(IFaultExceptionResolver resolver, Func<IGreetingChannel, T> call)
        {
            // Each call gets its own server on a free port, so tests do not collide.
            int port = SoapServer.FreePort();
            using (var server = new SoapServer(typeof(IGreetingService), new GreetingService(), port, "GreetingService.svc"))
            {
                // ServicePointManager is process-wide. The callback accepts only the certificate
                // of the server started just above, matched by hash.
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.GetCertHashString() == server.Certificate.GetCertHashString();
                var settings = new ConnectionSettings
                {
                    BaseAddress = "https://127.0.0.1:" + port + "/",
                    OpenTimeout = TimeSpan.FromSeconds(20),
                    CloseTimeout = TimeSpan.FromSeconds(20),
                    SendTimeout = TimeSpan.FromSeconds(20),
                    MaxReceivedMessageSize = 65536
                };
                using (var factory = new ServiceFactory<ConnectionSettings>(settings, resolver))
                {
                    var service = factory.CreateService<IGreetingChannel>("GreetingService.svc");
                    // The channel is disposed even when the call throws, and before the factory
                    // and server are disposed.
                    try { return call(service); }
                    finally { ((IDisposable)service).Dispose(); }
                }
            }
        }

        [Fact]
        public void CallsTheServiceOverHttps()
        {
            Assert.Equal("Hello Anna", Call(null, s => s.Greet("Anna")));
        }

        [Fact]
        public void FaultBecomesServiceExceptionOrTheResolversException()
        {
            // With no resolver, the fault's message is carried over into the ServiceException.
            var plain = Assert.Throws<ServiceException>(() => Call(null, s => s.Greet("")));
            Assert.Equal("A name is required.", plain.Message);
            Assert.Throws<ArgumentException>(() => Call(new NotFoundResolver(), s => s.Greet("")));
        }
    }
}
