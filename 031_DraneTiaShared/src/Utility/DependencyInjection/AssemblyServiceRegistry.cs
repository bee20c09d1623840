using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DraneTia.Shared.Utility.DependencyInjection
{
    /// <summary>
    /// The <see cref="AssemblyServiceRegistry"/> class provides functionality to register classes for dependency injection based
    /// on attributes specified in the asseblies.
    /// </summary>
    public sealed class AssemblyServiceRegistry : IServiceRegistry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyServiceRegistry"/> class.
        /// </summary>
        /// <param name="assemblies"></param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="assemblies"/> is <c>null</c>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// 1. <paramref name="assemblies"/> does not contain services.
        /// 2. A item in the <paramref name="assemblies"/> is <c>null</c>.
        /// </exception>
        public AssemblyServiceRegistry(IEnumerable<Assembly> assemblies)
        {
            if (assemblies == null)
            {
                throw new ArgumentNullException("assemblies");
            }

            // The sequence is enumerated here and again below, so a lazy sequence is evaluated
            // twice.
            if (!assemblies.Any())
            {
                throw new ArgumentException("At least one assembly must be defined.");
            }

            List<ServiceDefinition> services = new List<ServiceDefinition>();

            foreach (var assembly in assemblies)
            {
                if (assembly == null)
                {
                    // Thrown after earlier assemblies were already scanned; no registry is built
                    // in that case.
                    throw new ArgumentException("assembly cannot be null.");
                }
                GetServices(services, assembly);
            }

            // May be empty when no type carries a ServiceAttribute.
            this.Services = services;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyServiceRegistry"/> class.
        /// </summary>
        /// <param name="assemblies"></param>
        /// <exception cref="ArgumentException">
        /// 1. none of odefinedf the <paramref name="assemblies"/> contain services.
        /// 2. <paramref name="assemblies"/> is <c>null</c>.
        /// </exception>
        public AssemblyServiceRegistry(params Assembly[] assemblies)
            : this((IEnumerable<Assembly>)assemblies)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyServiceRegistry"/> class.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// No entry assembly avaliable.
        /// </exception>
        public AssemblyServiceRegistry()
            : this(GetEntryAssembly())
        {
        }

        static Assembly GetEntryAssembly()
        {
            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, as under some test hosts.
            var assembly = Assembly.GetEntryAssembly();
            if (assembly != null)
            {
                return assembly;
            }

            var trace = new StackTrace();
            // Walks from the outermost frame inward and returns the first assembly whose public
            // key token matches neither listed token; an unsigned assembly has an empty token and
            // never matches.
            for (int frameIndex = trace.FrameCount - 1; frameIndex >= 0; frameIndex--)
            {
                var frame = trace.GetFrame(frameIndex);
                assembly = frame.GetMethod().DeclaringType.Assembly;
                var token = assembly.GetName().GetPublicKeyToken();
                if (!token.SequenceEqual(_unitTestTools)
                    && !token.SequenceEqual(_microsoftFramework))
                {
                    return assembly;
                }
            }

            throw new InvalidOperationException("No entry assembly avaliable.");
        }
        static readonly byte[] _unitTestTools = new byte[] { 0xb0, 0x3f, 0x5f, 0x7f, 0x11, 0xd5, 0x0a, 0x3a };
        static readonly byte[] _microsoftFramework = new byte[] { 0xb7, 0x7a, 0x5c, 0x56, 0x19, 0x34, 0xe0, 0x89 };

        /// <summary>
        /// Gets the services.
        /// </summary>
        /// <remarks>
        /// The collection of services will be empty if none of the defined assemblies contain
        /// services.
        /// </remarks>
        public IEnumerable<ServiceDefinition> Services { get; private set; }
        /// <summary>
        /// Gets the service instances.
        /// </summary>
        public IEnumerable<ServiceInstance> ServiceInstances
        {
            get
            {
                return new ServiceInstance[0];
            }
        }

        static void GetServices(List<ServiceDefinition> services, Assembly assembly)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
            // load.
            foreach (var type in assembly.GetTypes())
            {
                // With inherit false, a base class's attribute does not register derived types;
                // only the first ServiceAttribute of a type is used.
                var attribute = type.GetCustomAttributes(typeof(ServiceAttribute), false).FirstOrDefault() as ServiceAttribute;
                if (attribute == null)
                {
                    continue;
                }

                var definition = new ServiceDefinition(GetServiceInterface(type, attribute), type, attribute.SecondaryServiceTypes);
                definition.Lifestyle = attribute.Lifestyle;
                services.Add(definition);
            }
        }

        static Type GetServiceInterface(Type type, ServiceAttribute attribute)
        {
            Type service;
            if (attribute.ServiceType != null)
            {
                service = attribute.ServiceType;
                // The declared service type must be implemented by the class; otherwise
                // registration stops with an exception.
                if (!service.IsAssignableFrom(type))
                {
                    throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                        "Service '{0}' does not implement the service '{1}' that is defined in the ServiceAttribute.", type, service));
                }
            }
            else
            {
                try
                {
                    // GetInterfaces includes inherited interfaces, e.g. a class implementing IFoo
                    // and IDisposable registers IFoo, but if IFoo derives from IBase there are two
                    // candidates and this fails.
                    service = type.GetInterfaces().Single(i => i != typeof(IDisposable));
                }
                catch (InvalidOperationException)
                {
                    // Single throws for zero or several candidates; that exception is replaced by
                    // one naming the type.
                    throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                        "Service '{0}' should implement a single interface or the service type should be defined explicitly in the ServiceAttribute.", type));
                }
            }

            return service;
        }
    }
}
