/*
 * Holds one object item for the current request context.
 */
namespace DraneTia.Shared.Utility.DependencyInjection
{
    internal interface IRequestContextHandler
    {
        object Item { get; set; }
    }
}
