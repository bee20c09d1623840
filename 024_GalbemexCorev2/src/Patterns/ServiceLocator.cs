/*
 * Provides a process-wide service registry. The static ServiceLocator wraps one
 * ServiceLocatorInstance, which is created when the type is first touched, and it forwards every
 * registration and lookup to that instance. The instance keeps two tables: a default table keyed
 * by interface type, and named groups that each hold their own type-keyed table. Looking up a type
 * or group that was never registered throws. HasService answers for the default table only, so
 * callers can test for a service before asking for it.
 */
using System;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Patterns
{
    /// <summary>
    /// A single point of access to the ServiceLocatorService that return instances of services by type.
    /// </summary>
    public class ServiceLocator
    {
        private static ServiceLocator m_instance;
        /// <summary>
        /// This flag is static, so once the singleton is set up, later calls to Initialize leave
        /// the existing instance and its registrations untouched.
        /// </summary>
        private static bool m_Initialized;
        private ServiceLocatorInstance m_serviceLocatorInstance;

        #region Public Functions

        public static ServiceLocator Instance
        {
            get
            {
                return m_instance;
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// This runs once per type. The flag is reset first, so the Initialize call in the private
        /// constructor sees false and creates the instance.
        /// </summary>
        static ServiceLocator()
        {
            m_Initialized = false;
            m_instance = new ServiceLocator();
        }

        private ServiceLocator()
        {
            this.Initialize();
        }
        public void Initialize()
        {
            if (!m_Initialized)
            {
                this.InitializeSingleton();
                m_Initialized = true;
            }
        }
        void InitializeSingleton()
        {
            m_serviceLocatorInstance = new ServiceLocatorInstance();
        }
        #endregion

        /// <summary>
        /// The type arguments are passed in the reverse order to match the instance's
        /// &lt;ObjectType, InterfaceType&gt; signature.
        /// </summary>
        public void RegisterService<InterfaceType, ObjectType>(ObjectType serviceProvider) where InterfaceType : class where ObjectType : InterfaceType
        {
            m_serviceLocatorInstance.RegisterService<ObjectType, InterfaceType>(serviceProvider);
        }

        public void RegisterService<InterfaceType>(string groupName, object serviceProvider) where InterfaceType : class
        {
            m_serviceLocatorInstance.RegisterService<InterfaceType>(groupName, serviceProvider);
        }

        public InterfaceType GetService<InterfaceType>()
            where InterfaceType : class
        {
            return m_serviceLocatorInstance.GetService<InterfaceType>();
        }
        public InterfaceType GetService<InterfaceType>(string groupName)
            where InterfaceType : class
        {
            return m_serviceLocatorInstance.GetService<InterfaceType>(groupName);
        }

        public bool HasService<InterfaceType>()
        {
            return m_serviceLocatorInstance.HasService(typeof(InterfaceType));
        }

    }

    /// <summary>
    /// This class provides service access to any object which needs such reference.
    /// </summary>
    public class ServiceLocatorInstance
    {
        #region Data Storage
        /// <summary>
        /// Maps group name to a table of interface type and provider; a group's table is created
        /// when the first service is registered under that group.
        /// </summary>
        protected Dictionary<string, Dictionary<Type, object>> m_namedServices = new Dictionary<string, Dictionary<Type, object>>();
        protected Dictionary<Type, object> m_services = new Dictionary<Type, object>();
        #endregion

        #region Initialization
        public ServiceLocatorInstance()
        {
        }

        /// <summary>
        /// The parent's tables are shared, not copied, so a registration made through either
        /// instance is seen by both. A null parent leaves this instance with its own empty tables.
        /// </summary>
        public ServiceLocatorInstance(ServiceLocatorInstance parentServiceLocatorInstance)
        {
            if (parentServiceLocatorInstance != null)
            {
                m_namedServices = parentServiceLocatorInstance.m_namedServices;
                m_services = parentServiceLocatorInstance.m_services;
            }
        }

        #endregion

        #region Registering Services

        public virtual void RegisterService<ObjectType, InterfaceType>(ObjectType serviceProvider)
            where ObjectType : InterfaceType
            where InterfaceType : class
        {
            // Dictionary.Add throws on a second registration for the same interface type, so the
            // default table holds one provider per type.
            m_services.Add(typeof(InterfaceType), serviceProvider);
        }

        public virtual void RegisterService<InterfaceType>(string groupName, object serviceProvider) where InterfaceType : class
        {
            if (!m_namedServices.ContainsKey(groupName))
            {
                m_namedServices.Add(groupName, new Dictionary<Type, object>());
            }
            // The same rule holds within a group: a repeated interface type throws, but the same
            // type may appear once in each group.
            m_namedServices[groupName].Add(typeof(InterfaceType), serviceProvider);
        }
        #endregion

        #region GetService
        public virtual InterfaceType GetService<InterfaceType>()
            where InterfaceType : class
        {
            return GetServiceFromDictionary<InterfaceType>(m_services, null);
        }
        public virtual object GetService(Type interfaceType)
        {
            return GetServiceFromDictionary(interfaceType, m_services, null);
        }

        public virtual InterfaceType GetService<InterfaceType>(string groupName)
            where InterfaceType : class
        {
            // An unknown group fails here with its own message, before the per-type lookup inside
            // that group.
            if (!m_namedServices.ContainsKey(groupName))
            {
                throw new Exception("ServiceLocator has no objects with the group name " + groupName);
            }
            return GetServiceFromDictionary<InterfaceType>(m_namedServices[groupName], groupName);
        }
        #endregion

        #region HasService

        public bool HasService<InterfaceType>()
        {
            return this.HasService(typeof(InterfaceType));
        }

        public bool HasService(Type interfaceType)
        {
            // Only the default table is checked, so a type registered only under a group name
            // reports false.
            return m_services.ContainsKey(interfaceType);
        }

        #endregion

        #region private

        protected InterfaceType GetServiceFromDictionary<InterfaceType>(Dictionary<Type, object> dictionary, string groupName)
            where InterfaceType : class
        {
            Type lookupType = typeof(InterfaceType);
            // The cast throws InvalidCastException if the stored object does not implement the
            // requested type. The group overload of RegisterService accepts any object and does
            // not check this.
            return (InterfaceType)GetServiceFromDictionary(lookupType, dictionary, groupName);
        }
        protected object GetServiceFromDictionary(Type lookupType, Dictionary<Type, object> dictionary, string groupName)
        {
            if (!dictionary.ContainsKey(lookupType))
            {
                // The message names the type and, for group lookups, also the group. For example,
                // a missing type T in group A produces "... for T with groupName A".
                string message = "ServiceLocator does not have a registered object for " + lookupType;
                if (groupName != null)
                {
                    message += " with groupName " + groupName;
                }
                throw new Exception(message);
            }
            return dictionary[lookupType];
        }
        #endregion // private
    }
}
