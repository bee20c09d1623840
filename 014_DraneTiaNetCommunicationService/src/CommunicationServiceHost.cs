namespace DraneTia.Net.CommunicationService
{
    using System;
    using System.Collections.Generic;
    using System.Web.Http;
    using System.Web.Http.Dependencies;
    using DraneTia.Communicator.Communicators;
    using DraneTia.Net.CommunicationService.DataStorage;
    using DraneTia.Net.CommunicationService.DraneTiaTasks;
    using DraneTia.Net.CommunicationService.OdpMessaging;
    using DraneTia.Net.CommunicationService.SyncEngine;

    /// <summary>
    /// The running service: creates its parts for one BOS script folder, starts the MDM
    /// synchronizer (and with it the SyncEngine host) and the platform message processor, and
    /// serves the controllers on http://127.0.0.1:port/.
    /// </summary>
    public sealed class CommunicationServiceHost : IDisposable
    {
        private readonly IDraneTiaMessageSender _sender;
        private readonly SyncEngineHost _syncEngineHost;
        private readonly DraneTiaMdmSynchronizer _mdmSynchronizer;
        private readonly GalbemexNetPlatformMessageProcesser _platformMessageProcesser;
        private readonly DraneTiaTasksProcessor _tasksProcessor;
        private readonly ISelfHostedWebApiServer _webApiServer;

        public CommunicationServiceHost(string bosScriptPath, int port)
        {
            // Every part sends through this one sender, so Dispose releases it last.
            _sender = new BosMessageSender(new FileCommunicator(new FileCommunicatorConfiguration { ScriptPath = bosScriptPath }));
            var processMonitor = new SyncEngineProcessMonitor();
            var requestExecuter = new DraneTiaRequestExecuter(_sender);
            _syncEngineHost = new SyncEngineHost(_sender, requestExecuter, processMonitor);
            _mdmSynchronizer = new DraneTiaMdmSynchronizer(_syncEngineHost, requestExecuter, processMonitor);
            _platformMessageProcesser = new GalbemexNetPlatformMessageProcesser(_sender, new CommunicationServiceMessageProcessorFactory(), _syncEngineHost);
            _tasksProcessor = new DraneTiaTasksProcessor(_sender);

            var configuration = new HttpConfiguration();
            // The route has no action or id segment, so Web API picks the action by HTTP method.
            configuration.Routes.MapHttpRoute("DefaultApi", "{controller}");
            // Only controllers that need constructor arguments are listed. For any other type the
            // resolver answers null, and Web API then creates the controller itself, as it does
            // for CustomerInformationController.
            configuration.DependencyResolver = new ControllerResolver(new Dictionary<Type, Func<object>>
            {
                [typeof(TaskSettingsController)] = () => new TaskSettingsController(_tasksProcessor),
                [typeof(MdmSynchronizationsController)] = () => new MdmSynchronizationsController(_mdmSynchronizer),
                [typeof(DataStorageSynchronizationsController)] = () => new DataStorageSynchronizationsController(requestExecuter, new RestClientFactory(), new UploadManagerFactory()),
            });
            // HttpListener only accepts prefixes that end in "/".
            Url = "http://127.0.0.1:" + port + "/";
            _webApiServer = new SelfHostedWebApiServer(new HttpServer(configuration), Url);
        }

        public string Url { get; }

        public ISyncEngineHost SyncEngineHost => _syncEngineHost;

        /// <summary>
        /// The web server starts last, so no request reaches a part that has not started yet.
        /// </summary>
        public void Start()
        {
            _mdmSynchronizer.Start();
            _platformMessageProcesser.Start();
            _webApiServer.Start();
        }

        public void Stop()
        {
            // The order is the reverse of Start: requests stop coming in before the parts they use
            // stop.
            _webApiServer.Stop();
            _tasksProcessor.Stop();
            _platformMessageProcesser.Stop();
            _mdmSynchronizer.Stop();
        }

        public void Dispose()
        {
            // Stop runs first, and the sender is disposed only after everything that sends through
            // it has stopped.
            Stop();
            _webApiServer.Dispose();
            _sender.Dispose();
        }

        /// <summary>Creates the controllers that take constructor arguments; Web API creates the others.</summary>
        private sealed class ControllerResolver : IDependencyResolver
        {
            private readonly IDictionary<Type, Func<object>> _controllers;

            public ControllerResolver(IDictionary<Type, Func<object>> controllers)
            {
                _controllers = controllers;
            }

            public object GetService(Type serviceType)
            {
                // Each call builds a new controller, so no controller instance is shared between
                // requests.
                return _controllers.TryGetValue(serviceType, out var create) ? create() : null;
            }

            public IEnumerable<object> GetServices(Type serviceType)
            {
                return new object[0];
            }

            public IDependencyScope BeginScope()
            {
                // Every request scope is this resolver, so disposing a scope does nothing.
                return this;
            }

            public void Dispose()
            {
            }
        }
    }
}
