/*
 * Resolves services by generic or runtime type, releases the resolved instances, and links
 * resolvers into parent and child chains.
 */
namespace DraneTia.Shared.Utility.DependencyInjection
{
    using System;

    public interface IDependencyResolver
    {
        T Resolve<T>();
        object Resolve(Type serviceType);
        void Release(object instance);

        void SetParentResolver(IDependencyResolver parent);

        void RegisterChildContainer(IDependencyContainer child);
    }
}
