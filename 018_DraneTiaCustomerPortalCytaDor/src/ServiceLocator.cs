/*
 * Gives the library one static place to resolve services. The static constructor builds a default
 * registry once from this assembly and then creates the live locator. ResetToDefault replaces it
 * with a fresh locator over a copy of that registry, while tests can install one over their own
 * registry.
 */
namespace DraneTia.CustomerPortal.CytaDor
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Shared.Utility.DependencyInjection;

    internal static class ServiceLocator
    {
        /// <summary>
        /// Built once and only read afterwards; every default locator starts from a copy of it.
        /// </summary>
        private static IServiceRegistry _defaultServiceRegistry;

        static ServiceLocator()
        {
            _defaultServiceRegistry = new AssemblyServiceRegistry(GetServiceAssemblies());

            ResetToDefault();
        }

        /// <summary>
        /// The static constructor assigns this before any member can run, so Resolve never sees the
        /// initial null.
        /// </summary>
        internal static IServiceLocator Instance { get; private set; } = null!;

        public static T Resolve<T>()
        {
            return Instance.Resolve<T>();
        }

        public static object Resolve(Type serviceType)
        {
            return Instance.Resolve(serviceType);
        }

        public static void RegisterChildContainer(IDependencyContainer child)
        {
            Instance.RegisterChildContainer(child);
        }

        /// <summary>
        /// Disposes the current locator when it is disposable and then builds a new one, so
        /// instances registered in the old locator are gone.
        /// </summary>
        internal static void ResetToDefault()
        {
            (Instance as IDisposable)?.Dispose();
            Instance = CreateDefaultServiceLocator();
        }

        internal static void CreateLocatorWithTestDependencies(IServiceRegistry serviceRegistry)
        {
            Instance = new Shared.Utility.DependencyInjection.ServiceLocator(serviceRegistry);
        }

        internal static IServiceLocator CreateDefaultServiceLocator()
        {
            var serviceRegistry = new ServiceRegistry(_defaultServiceRegistry);

            var serviceLocator = new Shared.Utility.DependencyInjection.ServiceLocator(serviceRegistry);
            // The new locator is registered as the IServiceLocator instance in its own registry
            // after it is constructed.
            serviceRegistry.RegisterInstance(typeof(IServiceLocator), serviceLocator);

            return serviceLocator;
        }
        
        private static IServiceLocator CreateCustomServiceLocator(string serviceLocatorTypeName)
        {
            var serviceLocatorType = Type.GetType(serviceLocatorTypeName, true);
            return (IServiceLocator)Activator.CreateInstance(serviceLocatorType, nonPublic: true)!;
        }

        private static Assembly[] GetServiceAssemblies()
        {
            return new[] { typeof(ServiceLocator).Assembly };
        }
        
        private class ServiceRegistry : IServiceRegistry
        {
            private List<ServiceInstance> _serviceInstances;
            private List<ServiceDefinition> _services;

            /// <summary>
            /// Copies both lists, so RegisterInstance adds only to this registry and the shared
            /// default registry stays unchanged across resets.
            /// </summary>
            public ServiceRegistry(IServiceRegistry baseRegistry)
            {
                _serviceInstances = new List<ServiceInstance>(baseRegistry.ServiceInstances);
                _services = new List<ServiceDefinition>(baseRegistry.Services);
            }

            public IEnumerable<ServiceInstance> ServiceInstances => _serviceInstances;

            public IEnumerable<ServiceDefinition> Services => _services;

            public void RegisterInstance(Type serviceType, object instance)
            {
                var serviceInstance = new ServiceInstance(serviceType, instance);
                _serviceInstances.Add(serviceInstance);
            }
        }
    }
}
