using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneTia.Shared.Utility.Collections
{
    /// <summary>
    /// Represents a collection of key-value pairs that are sorted by insertion 
    /// order or by position.
    /// </summary>
    /// <remarks>
    /// FirstValue/FirstKey and LastValue/LastKey properties can be used to treat the collection 
    /// as a simple queue (FIFO) or stack (LIFO). <br/> 
    /// Items can be reordered using MoveUp, MoveDown, MoveToStart and MoveToEnd.
    /// </remarks>
    public sealed class LinkedDictionary<TKey, TValue> 
        : IDictionary<TKey, TValue>
    {
        #region ListItem

        /// <summary>
        /// Represents an item into of linked dictionary.
        /// </summary>
        private class ListItem
        {
            #region Data members

            /// <summary>
            /// Cached from the comparer at insertion so lookups can reject most non-matching keys
            /// by an integer test before calling Equals.
            /// </summary>
            public int HashCode;

            public TKey Key;
            public TValue Value;
            public ListItem PreviousItem;
            public ListItem NextItem;

            #endregion Data members

            #region Constructors

            /// <summary>
            /// Constructor.
            /// </summary>
            public ListItem(TKey key, TValue value, LinkedDictionary<TKey, TValue> list)
            {
                // Must run before any lookup, since FindEntry compares against this cached hash.
                SetKey(key, list);
                this.Value = value;
            }
            #endregion Constructors

            #region Methods

            // Sets key & updates hash code
            public void SetKey(TKey key, LinkedDictionary<TKey, TValue> list)
            {
                this.Key = key;
                // The hash comes from the owning dictionary's comparer, so it matches what
                // FindEntry computes for the same key.
                this.HashCode = list._comparer.GetHashCode(key);
            }
            #endregion Methods
        } 
        
        #endregion ListItem
        #region Data members

        /// <summary>
        /// Never null after construction; a null argument falls back to the default comparer.
        /// </summary>
        private IEqualityComparer<TKey> _comparer;
        private int _count;

        // items in liked list
        private ListItem _firstItem;	// first added
        /// <summary>
        /// Null exactly when the list is empty, together with _firstItem; every relinking step must
        /// keep both ends current.
        /// </summary>
        private ListItem _lastItem;	// last added

        // cache for keys/values
        private List<TKey> _keys;
        /// <summary>
        /// Built lazily and dropped by Invalidate on every change, so a caller holding an old Keys
        /// or Values list sees a stale copy rather than live data.
        /// </summary>
        private List<TValue> _values;

        #endregion Data members

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public LinkedDictionary()
            : this((IEqualityComparer<TKey>)null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="comparer">Key comparer; the default comparer is used when null.</param>
        public LinkedDictionary(IEqualityComparer<TKey> comparer)
        {
            if (comparer == null)
            {
                _comparer = EqualityComparer<TKey>.Default;
                return;
            }

            _comparer = comparer;
        }
        #endregion Constructors

        #region Properties

        // Note: All this items can be used as a Linked Queue/Stack…

        /// <summary>
        /// Gets the value in added sequence.
        /// </summary>
        public TValue FirstValue
        {
            // An empty dictionary yields default(TValue), which cannot be told apart from a stored
            // default value; check Count first.
            get { return _firstItem == null ? default(TValue) : _firstItem.Value; }
        }

        /// <summary>
        /// Gets the key in added sequence.
        /// </summary>
        public TKey FirstKey
        {
            get { return _firstItem == null ? default(TKey) : _firstItem.Key; }
        }
        
        /// <summary>
        /// Gets the value in added sequence.
        /// </summary>
        public TValue LastValue
        {
            get { return _lastItem == null ? default(TValue) : _lastItem.Value; }
        }

        /// <summary>
        /// Gets the key in added sequence.
        /// </summary>
        public TKey LastKey
        {
            get { return _lastItem == null ? default(TKey) : _lastItem.Key; }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Adds new key/value pair in added sequence.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            // A key that is already present is rejected, as the IDictionary contract requires.
            if (FindEntry(key) != null)
                throw new ArgumentException("An item with the same key has already been added.", "key");
            var newItem = new ListItem(key, value, this);

            // Links the new item at the tail, so enumeration order is insertion order.
            newItem.PreviousItem = _lastItem;
            if (_lastItem != null)
                _lastItem.NextItem = newItem;

            _lastItem = newItem;

            // Only the first item added to an empty list becomes the head.
            if (_firstItem == null)
                _firstItem = newItem;

            _count++;

            Invalidate();
        }

        /// <summary>
        /// Determines whether the LinkedDictionary contains the specified key.
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            return FindEntry(key) != null;
        }

        /// <summary>
        /// Determines whether the LinkedDictionary contains the specified value.
        /// </summary>
        public bool ContainsValue(TValue value)
        {
            // Values are compared with the default comparer, not the key comparer.
            if (value == null)
                return Contains(i => i.Value == null); // delegate to avoid double ValueComparer test - Null == null is always true

            var comparer = EqualityComparer<TValue>.Default;
            return Contains(i => comparer.Equals(value, i.Value));
        }

        // This method is needed to avoid test Null == null for every item, since Null == null is always true
        private bool Contains(Func<ListItem, bool> comparer)
        {
            var item = _firstItem;

            while (item != null)
            {
                if (comparer(item))
                    return true;

                item = item.NextItem;
            }

            return false;
        }

        /// <summary>
        /// Gets a System.Collections.Generic.ICollection`1 containing the keys of the LinkedDictionary.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                // Each rebuild walks the whole list, so alternating changes and Keys reads cost
                // O(n) per read.
                if (_keys == null)
                {
                    _keys = new List<TKey>(Count);
                    foreach (var item in this)
                    {
                        _keys.Add(item.Key);
                    }
                }

                return _keys;
            }
        }

        /// <summary>
        /// Removes the value with the specified key from the LinkedDictionary.
        /// </summary>
        /// <returns>True if the element is successfully found and removed; otherwise, false.</returns>
        public bool Remove(TKey key)
        {
            var item = FindEntry(key);
            if (item == null)
                return false;

            RemoveItem(item);
            return true;
        }


        /// <summary>
        /// Moves the item with the specified key up in the sequence.
        /// </summary>
        public bool MoveUp(TKey key)
        {
            // Unlike Remove, all Move methods throw for an unknown key and return false only when
            // the item is already at that end.
            var item = FindEntry(key);
            if (item == null)
                throw new KeyNotFoundException("The specfied key does not exist.");
            var previousItem = item.PreviousItem;
            var nextItem = item.NextItem;

            // "Up" moves the item one step towards the tail; for example A,B,C with MoveUp(A)
            // gives B,A,C. The tail returns false.
            if (nextItem == null)
                return false;

            // The node after nextItem must point back at item before item.NextItem is overwritten;
            // otherwise its link would be lost.
            if (nextItem.NextItem != null)
                nextItem.NextItem.PreviousItem = item;
            else
                _lastItem = item;

            item.PreviousItem = nextItem;
            item.NextItem = nextItem.NextItem;
            nextItem.PreviousItem = previousItem;
            nextItem.NextItem = item;


            if (previousItem != null)
                previousItem.NextItem = nextItem;

            if (_firstItem == item)
                _firstItem = nextItem;

            Invalidate();
            return true;
        }

        /// <summary>
        /// Moves the item with the specified key down in the sequence.
        /// </summary>
        public bool MoveDown(TKey key)
        {
            var item = FindEntry(key);
            if (item == null)
                throw new KeyNotFoundException("The specfied key does not exist.");

            var previousItem = item.PreviousItem;
            var nextItem = item.NextItem;

            // "Down" moves one step towards the head; for example A,B,C with MoveDown(C) gives
            // A,C,B. The head returns false.
            if (previousItem == null)
                return false;

            // As in MoveUp, outer links are fixed first, while previousItem.PreviousItem still
            // holds the old neighbour.
            if (previousItem.PreviousItem != null)
                previousItem.PreviousItem.NextItem = item;
            else
                _firstItem = item;

            item.PreviousItem = previousItem.PreviousItem;
            item.NextItem = previousItem;

            previousItem.PreviousItem = item;
            previousItem.NextItem = nextItem;

            if (nextItem != null)
                nextItem.PreviousItem = previousItem;

            if (_lastItem == item)
                _lastItem = previousItem;

            Invalidate();
            return true;
        }


        /// <summary>
        /// Moves the item with the specified key at the end of the sequence.
        /// </summary>
        public bool MoveToEnd(TKey key)
        {
            var item = FindEntry(key);
            if (item == null)
                throw new KeyNotFoundException("The specfied key does not exist.");

            // Returning here also guarantees item.NextItem is non-null below.
            if (item == _lastItem)   // Already at the end?
                return false;

            // Remove from list
            if (_firstItem == item)
                _firstItem = item.NextItem;

            if (item.PreviousItem != null)
                item.PreviousItem.NextItem = item.NextItem;

            // Safe without a null check because the item is not the tail.
            item.NextItem.PreviousItem = item.PreviousItem;

            // Add to tail
            item.PreviousItem = _lastItem;
            // Must be cleared, or the tail would still link to the item's old successor.
            item.NextItem = null;
            _lastItem.NextItem = item;
            _lastItem = item;

            Invalidate();
            return true;
        }
 

        /// <summary>
        /// Moves the item with the specified key before first element.
        /// </summary>
        public bool MoveToStart(TKey key)
        {
            var item = FindEntry(key);
            if (item == null)
                throw new KeyNotFoundException("The specfied key does not exist.");

            if (item == _firstItem)    // Already at the start?
                return false;

            // Remove from list
            if (_lastItem == item)
                _lastItem = item.PreviousItem;

            // The item is not the head, so it has a predecessor.
            item.PreviousItem.NextItem = item.NextItem;  // always exists

            if (item.NextItem != null)
                item.NextItem.PreviousItem = item.PreviousItem;

            // Add to head
            item.PreviousItem = null;
            // _firstItem was already moved past item if it pointed at it, so this cannot create a
            // self-link.
            item.NextItem = _firstItem;
            _firstItem.PreviousItem = item;
            _firstItem = item;

            Invalidate();
            return true;
        }


        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            var item = FindEntry(key);
            var result = item != null;
            if (item != null)
            {
                value = item.Value;
                return result;
            }

            value = default(TValue);
            return result;
        }

        /// <summary>
        /// Gets a System.Collections.Generic.ICollection`1 containing the values of the LinkedDictionary.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new List<TValue>(Count);
                    foreach (var item in this)
                    {
                        _values.Add(item.Value);
                    }
                }

                return _values;
            }
        }

        /// <summary>
        /// Indexer.
        /// </summary>
        public TValue this[TKey key]
        {
            // Lookups are linear in Count; this is a list with dictionary semantics, not a hash
            // table.
            get 
            {
                var item = FindEntry(key);
                if (item == null)
                    throw new KeyNotFoundException();

                return item.Value; 
            }
            set
            {
                // Assigning to an existing key keeps its position; a new key goes to the tail.
                var item = FindEntry(key);
                if (item != null)
                {
                    item.Value = value;
                    Invalidate();
                    return;
                }
                Add(key, value);
            }
        }

        // IDictionary<TKey, TValue> ---------

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Removes all the items.
        /// </summary>
        public void Clear()
        {
            // Unlinking only the ends is enough, since no other references to the items are held.
            _firstItem = _lastItem = null;
            _count = 0;

            Invalidate();
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            var entry = FindEntry(item.Key);
            if (entry == null)
                return false;

            // The key must match through the key comparer and the value through the default value
            // comparer.
            return EqualityComparer<TValue>.Default.Equals(entry.Value, item.Value);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            // arrayIndex equal to array.Length is accepted, which is valid only when the
            // dictionary is empty.
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new ArgumentOutOfRangeException("arrayIndex");
            if (array.Length - arrayIndex < Count)
                throw new ArgumentException("array is too small to contain the copied elements.");

            var i = arrayIndex;
            foreach (var item in this)
            {
                array[i] = item;
                i++;
            }
        }

        /// <summary>
        /// Gets a count.
        /// </summary>
        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            var entry = FindEntry(item.Key);
            if (entry == null)
                return false;

            if (!EqualityComparer<TValue>.Default.Equals(entry.Value, item.Value))
                return false;

            RemoveItem(entry);
            return true;
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Changing the dictionary while enumerating is not detected; moving or removing the
            // current item can skip or repeat entries.
            var item = _firstItem;

            while (item != null)
            {
                yield return new KeyValuePair<TKey, TValue>(item.Key, item.Value);
                item = item.NextItem;
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion Methods
        #region Private

        // Finds the specified entry 
        private ListItem FindEntry(TKey key)
        {
            // Null keys are rejected for every lookup, including ContainsKey and Remove.
            if (key == null)
                throw new ArgumentNullException("key");

            var hash = _comparer.GetHashCode(key);

            for (var item = _firstItem; item != null; item = item.NextItem)
            {
                // The hash test is a quick filter; Equals still decides, so hash collisions are
                // handled.
                if (item.HashCode == hash && _comparer.Equals(key, item.Key))
                    return item;
            }

            return null;
        }

        // Removes the specified item
        private void RemoveItem(ListItem item)
        {
            // Neighbours are relinked first; the end pointers are then moved off the removed item.
            if (item.PreviousItem != null)
                item.PreviousItem.NextItem = item.NextItem;

            if (item.NextItem != null)
                item.NextItem.PreviousItem = item.PreviousItem;

            if (item == _firstItem)
                _firstItem = item.NextItem;

            if (item == _lastItem)
                _lastItem = item.PreviousItem;

            _count--;

            Invalidate();
        }


        #region Cached collections - Invalidation

        // Invalidates cached collections
        private void Invalidate()
        {
            // Every mutation must call this, including value-only changes, because the Values
            // cache holds values.
            _keys = null;
            _values = null;
        }
        #endregion Cached collections - Invalidation
        #endregion Private
    }
}
