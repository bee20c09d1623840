/*
 * Extends the service registry with lifecycle control and a logger per locator id. Services in the
 * default table are started, stopped and disposed as a group by walking that table, and
 * AllServicesRunning and ContinueOperations expose the running state. A Logger named after the
 * locator id is fetched lazily from LogManager. When the log configuration changes, the cached
 * logger is disposed and dropped, so the next Logger access builds a fresh one. Disposing the
 * instance first disposes every service and then releases the logger.
 */
using System;
using System.Collections.Generic;
using Galbemex.Core.v2.Diagnostics.Log;
using Galbemex.Core.v2.Diagnostics.Log.Config;
using System.Xml;

namespace Galbemex.Core.v2.Patterns
{
    /// <summary>
    /// This ServiceLocator instance is mainly used for Galbemex services. It has Id which can also be user to preload a Log configuration. It also
    /// has information whether services are running or not.
    /// </summary>
    public class TypedServiceLocatorInstance : ServiceLocatorInstance, IDisposable
    {
        #region public member variables

        /// <summary>
        /// Used as the logger name for both LogManager.GetLogger and LogManager.DisposeLogger.
        /// </summary>
        protected string m_serviceLocatorId;
        protected bool m_usingDefaultServiceLocatorId = false;

        private Logger m_logger;
        private LogConfigurator.ConfigurationContentChanged m_configurationContentChanged;
        private LogConfigurator.ConfigurationFileChanged m_configurationFileChanged;
        /// <summary>
        /// Set to true only after StartServices has started every entry, and set to false by
        /// StopServices; starting or stopping a single service through StartService or StopService
        /// does not change it.
        /// </summary>
        private bool m_allServicesRunning = false;
        /// <summary>
        /// Set to true by StartService and StartServices and to false by StopServices; StopService
        /// leaves it unchanged.
        /// </summary>
        private bool m_continueOperations = true;

        #endregion

        #region events

        public event EventHandler AllServicesStarted;

        #endregion

        #region Initialization

        public TypedServiceLocatorInstance(string serviceLocatorId)
        {
            m_serviceLocatorId = serviceLocatorId;
            // Both constructors subscribe to the log configurator singleton, so its events keep a
            // reference to this instance until ReleaseLogger detaches the handlers.
            this.AttachToLogConfigChanged();
        }
        public TypedServiceLocatorInstance(ServiceLocatorInstance parentServiceLocator, string serviceLocatorId)
            : base(parentServiceLocator)
        {
            m_serviceLocatorId = serviceLocatorId;
            this.AttachToLogConfigChanged();
        }

        #endregion

        #region properties
        public bool ContinueOperations
        {
            get
            {
                return m_continueOperations;
            }
        }
        public bool AllServicesRunning
        {
            get
            {
                return m_allServicesRunning;
            }
        }

        #endregion

        public string ServiceLocatorId
        {
            get { return m_serviceLocatorId; }
            set { m_serviceLocatorId = value; }
        }

        public Logger Logger
        {
            get
            {
                if (m_logger == null)
                {
                    // Created on first use, which includes the first Debug call, and created again
                    // after ReleaseLogger clears it.
                    m_logger = LogManager.GetLogger(m_serviceLocatorId);
                }

                return m_logger;
            }
        }

        /// <summary>
        /// Through this type, registration accepts only ServiceLocatorObjectBase subclasses, so the
        /// objects added this way pass the IServiceLocatorObject casts in the start, stop and
        /// dispose loops.
        /// </summary>
        public void RegisterService<ObjectType, InterfaceType>(ObjectType serviceProvider)
            where ObjectType : ServiceLocatorObjectBase, InterfaceType
            where InterfaceType : class, IServiceLocatorObject
        {
            base.RegisterService<ObjectType, InterfaceType>(serviceProvider);
        }

        /// <summary>
        //  validates that info for requested object is already present
        /// </summary>
        /// <typeparam name="InterfaceType"></typeparam>
        /// <returns></returns>
        public override InterfaceType GetService<InterfaceType>()
        {
            InterfaceType service = base.GetService<InterfaceType>();
            return service;
        }

        #region System Operations

        public void StartService<InterfaceType>() where InterfaceType : class, IServiceLocatorObject
        {
            m_continueOperations = true;
            InterfaceType userServiceProvider = this.GetService<InterfaceType>();
            userServiceProvider.StartOperations();
        }

        public virtual void StartServices()
        {
            Debug("Starting services");
            m_continueOperations = true;
            // Every entry in the default table must implement IServiceLocatorObject. Otherwise the
            // cast throws partway through the loop, the remaining services are not started, and
            // AllServicesRunning stays false. Services registered under a group are not started
            // here.
            foreach (Type interfaceType in m_services.Keys)
            {
                IServiceLocatorObject serviceLocatorObject = (IServiceLocatorObject)GetServiceFromDictionary(interfaceType, m_services, null);
                serviceLocatorObject.StartOperations();
            }
            m_allServicesRunning = true;
            if (AllServicesStarted != null)
            {
                // Raised only after the loop has finished without an exception.
                AllServicesStarted.Invoke(this, EventArgs.Empty);
            }
        }

        public void StopService<InterfaceType>() where InterfaceType : class, IServiceLocatorObject
        {
            InterfaceType userServiceProvider = this.GetService<InterfaceType>();
            userServiceProvider.StopOperations();
        }

        public virtual void StopServices()
        {
            Debug("Stopping services");
            m_continueOperations = false;
            // Stopping a service that is already stopped does nothing for ServiceLocatorObjectBase
            // subclasses, because their stop returns early when the object is not running.
            foreach (Type interfaceType in m_services.Keys)
            {
                IServiceLocatorObject serviceLocatorObject = (IServiceLocatorObject)GetServiceFromDictionary(interfaceType, m_services, null);
                serviceLocatorObject.StopOperations();
            }
            m_allServicesRunning = false;
        }

        public virtual void DisposeServices()
        {
            StopServices();
            
            Debug("Deleting and disposing services");

            // The keys are copied first so the loop below can write to the table without changing
            // the collection being enumerated.
            List<Type> interfaceTypes = new List<Type>();
            foreach (Type interfaceType in m_services.Keys)
            {
                interfaceTypes.Add(interfaceType);
            }
            foreach (Type interfaceType in interfaceTypes)
            {
                IServiceLocatorObject serviceLocatorObject = (IServiceLocatorObject)GetServiceFromDictionary(interfaceType, m_services, null);
                // The entry is set to null before Dispose runs, so a lookup made during disposal
                // gets null instead of a half-disposed service; Clear then removes all entries.
                m_services[interfaceType] = null;
                if (serviceLocatorObject is IDisposable)
                {
                    (serviceLocatorObject as IDisposable).Dispose();
                }
            }
            m_services.Clear();
        }

        #endregion

        #region Logging

        /// <summary>
        /// Each Debug overload checks the level first, so when Debug is off nothing is written, no
        /// delegate runs and no format is applied. Each check also creates the logger if none is
        /// cached.
        /// </summary>
        public void Debug(string logMessage)
        {
            if (Logger.IsEnabledForLevel(Level.Debug))
            {
                Logger.Debug(logMessage);
            }
        }
        public void Debug(string logMessage, object messageDetail)
        {
            if (Logger.IsEnabledForLevel(Level.Debug))
            {
                Logger.Debug(logMessage, messageDetail);
            }
        }
        public void Debug(string logMessage, Exception ex)
        {
            if (Logger.IsEnabledForLevel(Level.Debug))
            {
                Logger.Debug(logMessage, ex);
            }
        }


        public delegate string LogMessageDelegate();

        /// <summary>
        /// The delegate runs only when Debug is enabled, so a costly message is built only when it
        /// will actually be logged.
        /// </summary>
        public void Debug(LogMessageDelegate logMessageDelegate)
        {
            if (Logger.IsEnabledForLevel(Level.Debug))
            {
                Logger.Debug(logMessageDelegate.Invoke());
            }
        }
        public void Debug(LogMessageDelegate logMessageDelegate, object messageDetail)
        {
            if (Logger.IsEnabledForLevel(Level.Debug))
            {
                Logger.Debug(logMessageDelegate.Invoke(), messageDetail);
            }
        }

        public void DebugFormat(string format, params object[] args)
        {
            if (Logger.IsEnabledForLevel(Level.Debug))
            {
                string logMessage = String.Format(format, args);
                Logger.Debug(logMessage);
            }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Services are disposed first so that the Debug calls inside DisposeServices still
            // have a logger to use.
            DisposeServices();
            ReleaseLogger();
        }

        #endregion

        #region private
        private void AttachToLogConfigChanged()
        {
            m_configurationContentChanged = new LogConfigurator.ConfigurationContentChanged(this.ServiceLocator_ConfigurationContentChangedEvent);
            m_configurationFileChanged = new LogConfigurator.ConfigurationFileChanged(this.ServiceLocator_ConfigurationFileChangedEvent);
            LogConfigurator.GetInstance().ConfigurationContentChangedEvent += m_configurationContentChanged;
            LogConfigurator.GetInstance().ConfigurationFileChangedEvent += m_configurationFileChanged;
        }

        private void DetachFromLogConfigChanged()
        {
            LogConfigurator.GetInstance().ConfigurationContentChangedEvent -= m_configurationContentChanged;
            LogConfigurator.GetInstance().ConfigurationFileChangedEvent -= m_configurationFileChanged;
        }

        private void ServiceLocator_ConfigurationFileChangedEvent(string ConfigurationFileFullPath, XmlElement elem)
        {
            this.ReleaseLogger();
        }
        private void ServiceLocator_ConfigurationContentChangedEvent(XmlElement elem)
        {
            this.ReleaseLogger();
        }
        /// <summary>
        /// Detaches the configuration handlers, disposes the logger registered under the id and
        /// clears the cached reference, so the Logger getter fetches a new logger on its next use.
        /// </summary>
        private void ReleaseLogger()
        {
            this.DetachFromLogConfigChanged();
            LogManager.DisposeLogger(m_serviceLocatorId);
            m_logger = null;
        }
        #endregion
    }
}
