namespace DraneTia.Shared.Utility.DependencyInjection
{
    using System;

    /// <summary>
    /// Component container that can register, resolve and remove components and track child
    /// containers.
    /// </summary>
    public interface IDependencyContainer: IDependencyResolver, IDisposable
    {
        /// <summary>
        /// The thread id of the thread that created this container.
        /// </summary>
        int CreatingThreadId { get; }
        /// <summary>
        /// Removes a child container from this container.
        /// </summary>
        /// <param name="child">The child container to remove.</param>
        void RemoveChildContainer(DependencyContainer child);
        /// <summary>
        /// These overloads register a component under a unique key with a lifestyle. Secondary
        /// service types expose the same implementation under extra services.
        /// </summary>
        void AddComponent(string key, Type classType, LifestyleType lifestyle);
        void AddComponent(string key, Type service, Type implementation, LifestyleType lifestyle);
        void AddComponent(string key, Type service, Type implementation, LifestyleType lifestyle, Type customServiceActivator);
        void AddComponent(string key, Type service, Type[] secondaryServiceTypes, Type implementation, LifestyleType lifestyle);
        void AddComponent(string key, Type service, Type[] secondaryServiceTypes, Type implementation, LifestyleType lifestyle, Type customServiceActivator);
        /// <summary>
        /// Registers an instance that already exists rather than having the container construct
        /// one.
        /// </summary>
        void AddComponentInstance(string key, Type service, object instance);
        /// <summary>
        /// Returns the lifestyle under which the key was registered.
        /// </summary>
        LifestyleType GetLifeStyleType(string key);
        /// <summary>
        /// Determines whether a component is registered with a given key.
        /// </summary>
        /// <param name="key">The key to look for.</param>
        /// <returns>True if yes, False if not.</returns>
        bool HasComponent(string key);
        /// <summary>
        /// Determines whether a component is registered with a given service.
        /// </summary>
        /// <param name="serviceType">Type of the service to look for.</param>
        /// <returns>True if yes, False if not.</returns>
        bool HasComponent(Type serviceType);
        /// <summary>
        /// Removes the registration with the given key.
        /// </summary>
        void RemoveComponent(string key);
        object Resolve(string key);
        /// <summary>
        /// The indexers resolve components by key or by service type.
        /// </summary>
        object this[string key] { get; }
        object this[Type service] { get; }
    }
}
