/*
 * Implements a set over the keys of a Dictionary whose values are unused. Null is kept outside the
 * dictionary in a flag, because dictionary keys cannot be null. Count, Contains, Remove, CopyTo
 * and enumeration all combine the dictionary keys with that flag, so a stored null is counted once
 * and comes after the other items. Whether null may be added is set by the constructor, and Add
 * ignores repeats instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Galbemex.Core.v2.Collections
{
    public class Set<T> : ISet<T>
    {
        Dictionary<T, object> m_dict;
        bool m_throwExceptionsOnAddDuplicate;
        bool m_allowNulls = true;
        bool m_hasNull;
        public Set() { m_dict = new Dictionary<T, object>(); }
        /// <summary>
        /// The options passed here apply to a set that starts empty.
        /// </summary>
        public Set(bool allowNulls, bool throwExceptionsOnAddDuplicate) : this() { 
            m_allowNulls = allowNulls; 
            m_throwExceptionsOnAddDuplicate = throwExceptionsOnAddDuplicate; 
        }

        public Set(IEnumerable<T> collection)
            : this()
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            foreach (T item in collection)
            {
                Add(item);
            }
        }
        public Set(IEnumerable<T> collection, bool allowNulls, bool throwExceptionsOnAddDuplicate) : this(collection) { 
            m_allowNulls = allowNulls; 
            m_throwExceptionsOnAddDuplicate = throwExceptionsOnAddDuplicate; 
        }

        public Set(int capacity) { m_dict = new Dictionary<T, object>(capacity); }
        public Set(int capacity, bool allowNulls, bool throwExceptionsOnAddDuplicate): this(capacity) { 
            m_allowNulls = allowNulls; 
            m_throwExceptionsOnAddDuplicate = throwExceptionsOnAddDuplicate; 
        }
        #region ICollection<T> Members As ISet

        public void Add(T item)
        {
            // When nulls are disallowed, a null item is dropped silently; otherwise null only sets
            // the flag.
            if (m_allowNulls || item != null)
            {
                if (item == null)
                {
                    m_hasNull = true;
                }
                else if (!m_dict.ContainsKey(item))
                {
                    m_dict.Add(item, null);
                }                
            }
        }

        public void Clear()
        {
            m_dict.Clear();
            m_hasNull = false;
        }

        public bool Contains(T item)
        {
            // Null is answered from the flag, whatever AllowsNullElements says.
            return item == null ? m_hasNull : m_dict.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            m_dict.Keys.CopyTo(array, arrayIndex);
            // The null goes into the slot right after the copied keys: with 3 keys copied from
            // index 2, it lands at index 5. The array therefore needs room for Count items
            // starting at arrayIndex.
            if (m_hasNull) array[arrayIndex + m_dict.Count] = default(T);
        }

        public int Count
        {
            // For example, keys x and y plus a stored null give 3.
            get { return m_dict.Count + (m_hasNull ? 1 : 0); }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<KeyValuePair<T, object>>)m_dict).IsReadOnly; }
        }

        public bool Remove(T item)
        {
            if (item == null)
            {
                // Removing null reports whether one was present, then clears the flag.
                bool had = m_hasNull;
                m_hasNull = false;
                return had;
            }
            return m_dict.Remove(item);
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return EnumerateItems();
        }

        private IEnumerator<T> EnumerateItems()
        {
            // Yields the keys in dictionary order, then null last if one is stored.
            foreach (T key in m_dict.Keys) yield return key;
            if (m_hasNull) yield return default(T);
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            ((ICollection)m_dict.Keys).CopyTo(array, index);
            // Places the null the same way as the generic CopyTo does.
            if (m_hasNull) array.SetValue(null, index + m_dict.Count);
        }

        public bool IsSynchronized
        {
            get { return ((ICollection)m_dict.Keys).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return((ICollection)m_dict.Keys).SyncRoot; }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        public bool AllowsNullElements
        {
            get { return m_allowNulls; }
        }

        public void AddRange(IEnumerable<T> collection)
        {
            // Each element goes through Add, so nulls and repeats follow the same rules.
            foreach (T element in collection) Add(element);
        }
    }
}
