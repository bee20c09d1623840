/*
 * Lifetimes a dependency container can give a component registration.
 */
namespace DraneTia.Shared.Utility.DependencyInjection
{
    public enum LifestyleType
    {
        Undefined,
        Singleton,
        PerRequest,
        Transient,
        Thread
    }
}
