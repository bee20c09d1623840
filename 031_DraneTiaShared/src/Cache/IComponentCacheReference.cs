/*
 * Disposable handle that exposes one component while the handle is held.
 */
namespace DraneTia.Shared.Cache
{
    using System;

    public interface IComponentCacheReference<T> : IDisposable
    {
        T Component { get; }
    }
}
