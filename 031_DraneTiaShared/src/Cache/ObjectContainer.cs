/*
 * Holds one cached object with its last-use time and a reference count, and disposes the object
 * once it has left the cache and no references to it remain.
 */
namespace DraneTia.Shared.Cache
{
    using System;

    internal class ObjectContainer<T>
    {
        internal readonly object LockHandle = new object();
        private int _refCount;

        public ObjectContainer(T obj)
        {
            Object = obj;
            Valid = true;
            LastUsed = DateTime.Now;
        }

        public T Object { get; private set; }
        internal bool Valid { get; private set; }
        public DateTime LastUsed { get; set; }

        /// <summary>
        /// Called after the container is removed from the cache; if no references are out, the
        /// object is released here at once.
        /// </summary>
        internal void RemovedFromCache()
        {
            lock (LockHandle)
            {
                Valid = false;
                TryRelease();
            }
        }

        internal void IncrementReference()
        {
            lock (LockHandle)
            {
                _refCount++;
            }
        }

        internal void DecrementReference()
        {
            lock (LockHandle)
            {
                _refCount--;
                TryRelease();
            }
        }

        /// <summary>
        /// Callers hold LockHandle. Because Object is reset to default, a reference read after
        /// release returns default.
        /// </summary>
        private void TryRelease()
        {
            if (_refCount == 0 && !Valid)
            {
                var disposable = Object as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                Object = default(T);
            }
        }
    }
}
