namespace DraneTia.Shared.Utility.DependencyInjection
{
    /// <summary>
    /// A resolver that looks up services lazily from a service registry.
    /// </summary>
    public interface IServiceLocator : IDependencyResolver
    {
    }
}
