/*
 * Keeps named objects in a thread-safe cache ordered by use and hands them out through disposable
 * reference handles. Obtain and InsertAndObtain find or add an ObjectContainer under _itemsLock,
 * then CreateCacheReference adds one user to it. Each lookup or insert also runs Purge, which does
 * nothing if less than a second has passed since the last purge. Otherwise it drops entries from
 * the front of the order that are over the policy's item cap or idle past its Expiration. A
 * dropped container is only marked invalid, and its object is disposed once the last outstanding
 * reference is disposed.
 */
namespace DraneTia.Shared.Cache
{
    using System;
    using System.Collections.Generic;
    using DraneTia.Shared.Utility.Collections;

    public class ComponentCache<T> : IDisposable
    {
        private readonly object _itemsLock = new object();
        private ComponentCachePolicy _cachePolicy;
        private LinkedDictionary<string, ObjectContainer<T>> _items;
        /// <summary>
        /// Time before which a non-forced Purge returns early; it starts at DateTime.MinValue, so
        /// the first call always purges.
        /// </summary>
        private DateTime _nextPurge;

        public ComponentCache(ComponentCachePolicy policy)
        {
            if (policy == null)
            {
                throw new ArgumentNullException("policy");
            }

            _cachePolicy = policy;
            _items = new LinkedDictionary<string, ObjectContainer<T>>();
        }

        public event EventHandler ItemExpired;
        public event EventHandler ItemEvicted;

        /// <summary>
        /// Returns null when the key is absent or when its container has already been removed from
        /// the cache.
        /// </summary>
        public ComponentCacheReference<T> Obtain(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            ComponentCacheReference<T> result = null;
            try
            {
                lock (_itemsLock)
                {
                    result = CreateCacheReference(GetContainerFromCache(key));
                }
            }
            catch
            {
                if (result != null)
                {
                    result.Dispose();
                }
                throw;
            }
            return result;
        }

        public void Insert(string key, T obj)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            InsertInCache(key, obj);
        }

        public ComponentCacheReference<T> InsertAndObtain(string key, T obj)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            return CreateCacheReference(InsertInCache(key, obj));
        }

        public void Clear() => Purge(true);

        private ObjectContainer<T> GetContainerFromCache(string key)
        {
            ObjectContainer<T> container;
            lock (_itemsLock)
            {
                if (_items.TryGetValue(key, out container))
                {
                    // Moving the key to the end keeps recently used entries away from the front,
                    // where Purge removes entries first.
                    _items.MoveToEnd(key);
                    container.LastUsed = DateTime.Now;
                }
            }
            Purge(false);
            return container;
        }

        private ObjectContainer<T> InsertInCache(string key, T obj)
        {
            var newContainer = new ObjectContainer<T>(obj);
            lock (_itemsLock)
            {
                _items.Add(key, newContainer);
            }
            Purge(false);
            return newContainer;
        }

        private void Purge(bool all)
        {
            // only purge every second to reduce performance hit
            if (false == all && DateTime.Now < _nextPurge)
            {
                return;
            }

            // container older then this are removed
            DateTime expirationTime = DateTime.Now - _cachePolicy.Expiration;

            var purgedContainers = new List<ObjectContainer<T>>();
            lock (_itemsLock)
            {
                ObjectContainer<T> container = _items.FirstValue;
                // Removal walks from the front and stops at the first entry that is not forced,
                // not over the cap and not expired, so expired entries behind it wait for a later
                // purge. A MaxItemCount of zero or less disables the cap; with a cap of 3 and 5
                // items, at least the first two entries go.
                while (container != null &&
                    (all || // purge all items?
                        (_cachePolicy.MaxItemCount > 0 && _items.Count > _cachePolicy.MaxItemCount) || // if we have a limited size, purge until it fits   
                        container.LastUsed < expirationTime)) // container has expired?
                {
                    purgedContainers.Add(container);
                    _items.Remove(_items.FirstKey);
                    // Event handlers run while _itemsLock is held.
                    FireItemRemovedEvent(container, expirationTime);
                    container = _items.FirstValue;
                }
            }

            _nextPurge = DateTime.Now.AddSeconds(1);
            // Containers are released after the lock is left; each one disposes its object now, or
            // later when its last reference is disposed.
            foreach (ObjectContainer<T> container in purgedContainers)
            {
                container.RemovedFromCache();
            }
        }

        private void FireItemRemovedEvent(ObjectContainer<T> container, DateTime expirationTime)
        {
            // The same cutoff decides which event fires: an entry idle past it counts as expired,
            // otherwise it was evicted for space or by Clear.
            if (container.LastUsed < expirationTime)
            {
                OnItemExpired(EventArgs.Empty);
            }
            else
            {
                OnItemEvicted(EventArgs.Empty);
            }
        }

        private void OnItemExpired(EventArgs eventArgs)
        {
            EventHandler handler = ItemExpired;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        private void OnItemEvicted(EventArgs eventArgs)
        {
            EventHandler handler = ItemEvicted;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        private static ComponentCacheReference<T> CreateCacheReference(ObjectContainer<T> container)
        {
            ComponentCacheReference<T> cacheReference = null;
            if (container != null)
            {
                // Checking Valid and incrementing under the container lock stops RemovedFromCache
                // from releasing the object between the two steps.
                lock (container.LockHandle)
                {
                    if (container.Valid)
                    {
                        container.IncrementReference();
                        container.LastUsed = DateTime.Now;
                        cacheReference = new ComponentCacheReference<T>(container);
                    }
                }
            }
            return cacheReference;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clear forces a purge of every entry, but objects that are still referenced stay alive
        /// until those references are disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Clear();
            }
        }
    }
}
