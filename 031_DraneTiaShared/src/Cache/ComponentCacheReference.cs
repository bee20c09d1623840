/*
 * Handle to a cached object; disposing it gives back one count on the container, which lets an
 * object that was removed from the cache be released.
 */
namespace DraneTia.Shared.Cache
{
    public sealed class ComponentCacheReference<T>: IComponentCacheReference<T>
    {
        private ObjectContainer<T> _container;

        internal ComponentCacheReference(ObjectContainer<T> container)
        {
            _container = container;
        }

        public T Component
        {
            get { return _container.Object; }
        }

        public void Dispose()
        {
            _container.DecrementReference();
        }
    }
}
