/*
 * Exposes the registered service definitions and the ready-made service instances as two
 * enumerable sequences.
 */
namespace DraneTia.Shared.Utility.DependencyInjection
{
    using System.Collections.Generic;

    public interface IServiceRegistry
    {
        IEnumerable<ServiceDefinition> Services { get; }
        IEnumerable<ServiceInstance> ServiceInstances { get; }
    }
}
