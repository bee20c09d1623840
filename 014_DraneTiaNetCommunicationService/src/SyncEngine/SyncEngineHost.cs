/*
 * Hosts the sync engine service and retries its startup until it succeeds. Start arms a timer
 * whose callback, StartSyncEngine, does the startup: it fetches license information, derives a
 * service identifier and client settings from it, installs the engine's queues if needed, opens
 * the gateway connection, and creates and starts the service. The message, registration and
 * processing methods throw until the service reports started, then forward to the service or the
 * connection. Stop, which Dispose also calls, tears down the timer, service and connection, and
 * engine log output is forwarded to MessageLogger.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using DraneTia.Net.CommunicationService.OdpMessaging;
using DraneTia.Net.CommunicationService.SyncEngine.Requests;
using Galbemex.SyncEngine.DefaultImplementations;
using Galbemex.SyncEngine.DefaultImplementations.Settings;
using Galbemex.SyncEngine.Host;
using Galbemex.SyncEngine.Misc.Logging;
using Galbemex.Services.OPGateway.Shared;
using Galbemex.SyncEngine.Changesets;
using Galbemex.SyncEngine.Host.Data;
using DraneTia.Shared.Logging;
using DraneTia.Communicator.Requests;
using DraneTia.Net.CommunicationService.Properties;
using DraneTia.Shared.Utility.DependencyInjection;

namespace DraneTia.Net.CommunicationService.SyncEngine
{
    [Service]
    public sealed class SyncEngineHost : ISyncEngineHost, IDisposable
    {
        // Dependencies.
        private IDraneTiaMessageSender _draneTiaMessageSender;
        private IDraneTiaRequestExecuter _draneTiaRequestExecuter;
        private ISyncEngineProcessMonitor _syncEngineProcessMonitor;

        /// <summary>
        /// Used only to add 0 to 99 ms of jitter to the first start attempt.
        /// </summary>
        private System.Random _random;
        /// <summary>
        /// Non-null from Start until the service has started or Stop runs; while it exists, further
        /// Start calls do nothing.
        /// </summary>
        private System.Threading.Timer _syncEngineHostStartTimer;
        /// <summary>
        /// Created together with the gateway connection in StartSyncEngine; both are null before
        /// startup, after a failed attempt and after Stop.
        /// </summary>
        private Galbemex.SyncEngine.Service _syncEngineService;
        private OnPremisesGatewayExternalConnection _onPremisesGatewayExternalConnection;

        /// <summary>
        /// Throws ArgumentNullException for any missing dependency, then subscribes the static log
        /// handler to the static LogService.Logger event.
        /// </summary>
        public SyncEngineHost(IDraneTiaMessageSender draneTiaMessageSender, IDraneTiaRequestExecuter draneTiaRequestExecuter, ISyncEngineProcessMonitor syncEngineProcessMonitor)
        {
            if (draneTiaMessageSender == null) { throw new System.ArgumentNullException("draneTiaMessageSender"); }
            if (draneTiaRequestExecuter == null) { throw new System.ArgumentNullException("draneTiaRequestExecuter"); }
            if (syncEngineProcessMonitor == null) { throw new System.ArgumentNullException("syncEngineProcessMonitor"); }

            _draneTiaMessageSender = draneTiaMessageSender;
            _draneTiaRequestExecuter = draneTiaRequestExecuter;
            _syncEngineProcessMonitor = syncEngineProcessMonitor;
            
            _random = new System.Random();

            // Setup event log forwarding.
            LogService.Logger += LogService_Logger;
        }

        /// <summary>
        /// True only when the service exists and reports itself started, so it is false during
        /// startup attempts and after Stop.
        /// </summary>
        public bool IsStarted
        {
            get { return _syncEngineService != null && _syncEngineService.IsStarted; }
        }

        public void Start()
        {
            // Get license key and other settings from DraneTia.
            // Register serviceIdentifier.
            // Create ExternalConnection.
            // Start SyncEngineService.
            if (_syncEngineHostStartTimer == null)
            {
                // The first attempt runs after 100 to 199 ms, since Next(100) returns 0 to 99. It
                // then repeats every SyncEngineTryStartInterval until a tick finds the service
                // started.
                _syncEngineHostStartTimer = new System.Threading.Timer(this.StartSyncEngine, null, TimeSpan.FromMilliseconds(100 + _random.Next(100)), Settings.Default.SyncEngineTryStartInterval);
            }
        }

        /// <summary>
        /// The timer is stopped first so that no new start attempt is scheduled while the service
        /// and connection are disposed. With nothing running, only the stopped message is logged,
        /// and a later Start can begin again.
        /// </summary>
        public void Stop()
        {
            this.DisposeSyncEngineHostStartTimer();
            if (_syncEngineService != null)
            {
                _syncEngineService.Dispose();
                _syncEngineService = null;
            }

            if (_onPremisesGatewayExternalConnection != null)
            {
                _onPremisesGatewayExternalConnection.Dispose();
                _onPremisesGatewayExternalConnection = null;
            }            

            MessageLogger.LogInformation(Resources.MessageSyncEngineServiceStopped);
        }

        /// <summary>
        /// Same as Stop, so disposing more than once just logs the stopped message again.
        /// </summary>
        public void Dispose()
        {
            this.Stop();
        }

        /// <summary>
        /// Throws ArgumentNullException for a null message and InvalidOperationException before the
        /// service has started.
        /// </summary>
        public void ProcessReceivedMdmMessage(IntegrationMessage message)
        {
            if (message == null) { throw new ArgumentNullException("message"); }

            ensureSyncEngineStarted();
            _onPremisesGatewayExternalConnection.Receive(message);
        }

        /// <summary>
        /// Registers the type only if IsTypeRegistered reports it is missing, so repeated calls do
        /// not register it twice; company is not checked for null here.
        /// </summary>
        public void RegisterType(Company company, string type)
        {
            if (type == null) { throw new ArgumentNullException("type"); }
            
            ensureSyncEngineStarted();
            if (!_syncEngineService.IsTypeRegistered(company, type))
            {
                _syncEngineService.RegisterType(company, type);
            }
        }

        public string Process(Company company, RestoreChange change)
        {
            ensureSyncEngineStarted();
            return _syncEngineService.Process(company, change, false);
        }

        /// <summary>
        /// A null array throws ArgumentNullException before the started check is reached.
        /// </summary>
        public string Process(Company company, SyncChange[] changes)
        {
            if (changes == null) { throw new ArgumentNullException("changes"); }

            ensureSyncEngineStarted();
            return _syncEngineService.Process(company, changes, true, false);
        }

        /// <summary>
        /// Guard used by the message, registration and processing methods; they throw
        /// InvalidOperationException until IsStarted is true.
        /// </summary>
        private void ensureSyncEngineStarted()
        {
            if (!this.IsStarted)
            {
                throw new InvalidOperationException("SyncEngine is not yet started.");
            }
        }

        /// <summary>
        /// Change with Infinite stops further callbacks before Dispose; clearing the field lets a
        /// later Start create a new timer.
        /// </summary>
        private void DisposeSyncEngineHostStartTimer()
        {
            if (_syncEngineHostStartTimer != null)
            {
                _syncEngineHostStartTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _syncEngineHostStartTimer.Dispose();
                _syncEngineHostStartTimer = null;
            }
        }

        /// <summary>
        /// Timer callback. While the service is not started, it runs one full startup attempt; once
        /// IsStarted is true, the next tick disposes the timer instead. Example: with a 30 s
        /// interval, a failed first attempt logs a warning, and the tick about 30 s later retries.
        /// The tick after a successful attempt stops the timer.
        /// </summary>
        private void StartSyncEngine(Object state)
        {
            if (!this.IsStarted)
            {
                try
                {
                    // 1. Get the VLS license info, since we have the activation key that makes 
                    //      it possible to create a service identity in the sync engine.
                    var vlsLicenseInformationResponse = this.getVlsLicenseInformationFromDraneTia();

                    // 2. Create a service identifier using this information.
                    var serviceIdentifier = CreateServiceIdentifier(vlsLicenseInformationResponse);

                    // 3. Ensure that MSMQ queues are present for this service identity.
                    ensureSyncEngineMSMQQueuesAvailable(serviceIdentifier);

                    // 4. Create the client settings, since the license key is included in this object.
                    var clientSettings = CreateClientSettings(vlsLicenseInformationResponse);

                    // Gateway settings point to this machine's name, with the configured port and
                    // instance name.
                    var gatewaySettings = GatewaySettings.CreateWithHostname(Environment.MachineName, Settings.Default.OpgInstancePort, Settings.Default.OpgInstanceName, 1);
                    _onPremisesGatewayExternalConnection = new OnPremisesGatewayExternalConnection(serviceIdentifier, clientSettings, gatewaySettings, null, null);

                    // 7. Create the host implementation.
                    var hostImplementations = this.getHostImplemenations(serviceIdentifier, _onPremisesGatewayExternalConnection);

                    // 8. Create and start the Sync Engine service.
                    _syncEngineService = Galbemex.SyncEngine.Service.Create(serviceIdentifier, hostImplementations);
                    // _syncEngineService is assigned before Start runs, so if Start throws, the
                    // catch below still disposes it.
                    _syncEngineService.Start();

                    MessageLogger.LogInformation(Resources.MessageSyncEngineServiceStarted);
                }
                catch (Exception ex)
                {
                    // Partly built objects are disposed and cleared so that IsStarted stays false
                    // and the next tick rebuilds everything, starting from the license request.
                    if (_syncEngineService != null)
                    {
                        _syncEngineService.Dispose();
                        _syncEngineService = null;
                    }

                    if (_onPremisesGatewayExternalConnection != null)
                    {
                        _onPremisesGatewayExternalConnection.Dispose();
                        _onPremisesGatewayExternalConnection = null;
                    }

                    // The timer keeps running after this warning, and that is what schedules the
                    // retry.
                    MessageLogger.LogWarning(string.Format(CultureInfo.CurrentCulture, Resources.SyncEngineHostCouldNotBeStartedRetryScheduled, ex.Message, Settings.Default.SyncEngineTryStartInterval));
                }
            }
            else
            {
                // Reached on the first tick after a successful start; it stops further attempts.
                DisposeSyncEngineHostStartTimer();
            }
        }

        /// <summary>
        /// Creates the data folder if it is absent, because both the file binary persistence and
        /// the SQLite record persistence use it. Entity persistence and Notify both receive the
        /// message sender, and Notify also receives the process monitor.
        /// </summary>
        private HostImplementations getHostImplemenations(ServiceIdentifier serviceIdentifier, OnPremisesGatewayExternalConnection externalConnection)
        {
            if (!Directory.Exists(CustomerInformationController.ACS_PROGRAMDDATA_FOLDER))
            {
                Directory.CreateDirectory(CustomerInformationController.ACS_PROGRAMDDATA_FOLDER);
            }

            return new HostImplementations
            {
                BinaryPersistence = new FileBinaryPersistence(CustomerInformationController.ACS_PROGRAMDDATA_FOLDER),
                EntityPersistence = new DraneTiaEntityPersistence(_draneTiaMessageSender),
                EntityRecordPersistence = new SQLiteEntityRecordPersistence(serviceIdentifier, CustomerInformationController.ACS_PROGRAMDDATA_FOLDER),
                ExternalConnection = externalConnection,
                Notify = new Notify(_draneTiaMessageSender, _syncEngineProcessMonitor)
            };
        }

        /// <summary>
        /// The license key comes from the activation key and the application URI from the instance
        /// URI. The system user credentials come from settings, and the input queue is the local
        /// response queue with DoNotListenToInputQueue set.
        /// </summary>
        private static ClientSettings CreateClientSettings(IVlsLicenseInformationResponse vlsLicenseInformationResponse)
        {
            return new ClientSettings
            {
                ApplicationType = "DraneTia",
                ApplicationLicenseKey = vlsLicenseInformationResponse.ActivationKey,
                ApplicationUri = vlsLicenseInformationResponse.InstanceUri,
                SystemUser = new SystemUserSettings
                {
                    UserEmail = Settings.Default.DraneTiaGalbemexSystemUserName,
                    UserPassword = Settings.Default.DraneTiaGalbemexSystemPassword
                },
                InputQueueName = GalbemexNetQueuesController.LocalResponseQueueName,
                DoNotListenToInputQueue = true
            };
        }

        /// <summary>
        /// Installation runs only when IsInstalled reports false, so repeated start attempts do not
        /// reinstall; the permission list holds just the World SID.
        /// </summary>
        private static void ensureSyncEngineMSMQQueuesAvailable(ServiceIdentifier serviceIdentifier)
        {
            if (!Galbemex.SyncEngine.ServiceSetup.IsInstalled(serviceIdentifier))
            {
                var permissions = new SecurityIdentifier[] { new SecurityIdentifier(WellKnownSidType.WorldSid, null) };
                Galbemex.SyncEngine.ServiceSetup.InstallWithoutAdmin(serviceIdentifier, permissions);
            }
        }

        /// <summary>
        /// The instance GUID comes from settings and the instance name from the license instance
        /// URI, so the identity stays the same as long as both do.
        /// </summary>
        private static ServiceIdentifier CreateServiceIdentifier(IVlsLicenseInformationResponse vlsLicenseInformationResponse)
        {
            return new ServiceIdentifier
            {
                InstanceGuid = Settings.Default.SyncEngineInstanceId,
                InstanceName = vlsLicenseInformationResponse.InstanceUri
            };
        }

        /// <summary>
        /// Builds the license request through RequestFactory with a NoCommunicator, marks it as a
        /// system request and runs it through the executer. Any exception raised here reaches the
        /// catch in StartSyncEngine and leads to a retry.
        /// </summary>
        private IVlsLicenseInformationResponse getVlsLicenseInformationFromDraneTia()
        {
            var vlsLicenseInformationRequest = DraneTia.Communicator.Requests.RequestFactory.Instance.CreateRequest<VlsLicenseInformationRequest, VlsLicenseInformationResponse>(new NoCommunicator());
            vlsLicenseInformationRequest.SystemRequest = true;
            var result = _draneTiaRequestExecuter.ExecuteVlsLicenseInformationRequest(vlsLicenseInformationRequest);

            return result;
        }

        /// <summary>
        /// Critical and Error both go to LogError; any level without a case is dropped, since the
        /// switch has no default.
        /// </summary>
        private static void LogService_Logger(LogLevel logLevel, string message)
        {            
            switch (logLevel)
            {
                case LogLevel.Critical:
                case LogLevel.Error:  
                    MessageLogger.LogError(message);
                    break;
                case LogLevel.Warning:
                    MessageLogger.LogWarning(message);
                    break;
                case LogLevel.Info:
                    MessageLogger.LogInformation(message);
                    break;
            }
        }
    }

}
