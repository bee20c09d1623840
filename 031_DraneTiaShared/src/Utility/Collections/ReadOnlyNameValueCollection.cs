using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneTia.Shared.Utility.Collections
{
    /// <summary>
    /// Represents a read only collection of key/value pairs.
    /// </summary>
    public sealed class ReadOnlyNameValueCollection : INameValueCollection
	{
        #region Data
		/// <summary>
		/// Wrapped, not copied: changes made through the original NameValueCollection show through
		/// this view.
		/// </summary>
		private NameValueCollection _innerCollection;
        #endregion Data
        #region Constructors

		/// <summary>
		/// Initializes a new instance of the ReadOnlyNameValueCollection class.
		/// </summary>
		/// <param name="collection">The NameValueCollection to wrap.</param>
		public ReadOnlyNameValueCollection(NameValueCollection collection)
		{
			if (collection == null)
                throw new ArgumentNullException("collection");
			this._innerCollection = collection;
		}
        #endregion Constructors
        #region Methods

	    /// <summary>
	    /// (Not Supported)
	    /// </summary>
	    public void Add(string key, object value)
	    {
	        throw new NotSupportedException();
	    }

	    /// <summary>
	    /// Determines whether the collection contains the specified key.
	    /// </summary>
	    /// <param name="key">The key to locate.</param>
	    /// <returns>true if the collection contains the key; otherwise, false.</returns>
	    public bool ContainsKey(string key)
		{
			// Lookups use the inner collection's case-insensitive comparer.
			return this._innerCollection.ContainsKey(key);
		}

	    /// <summary>
	    /// Gets a collection containing the keys in the collection.
	    /// </summary>
	    public ICollection<string> Keys
	    {
	        // Returns the inner dictionary's live key collection; it is itself read-only.
	        get { return this._innerCollection.Keys; }
	    }

        bool IDictionary<string, object>.Remove(string key)
		{
			throw new NotSupportedException();
		}

	    /// <summary>
	    /// Gets the value associated with the specified key.
	    /// </summary>
	    /// <param name="key">The key of the value to get.</param>
	    /// <param name="value">
	    /// When this method returns, contains the value associated with the specified key, if the key 
	    /// is found; otherwise, null. This parameter is passed uninitialized.
	    /// </param>
	    /// <returns>
	    /// true if the ReadOnlyNameValueCollection contains an element 
	    /// with the specified key; otherwise, false.
	    /// </returns>
	    public bool TryGetValue(string key, out object value)
		{
			return this._innerCollection.TryGetValue(key, out value);
		}

	    /// <summary>
	    /// Gets a collection containing the values in the collection.
	    /// </summary>
	    public ICollection<object> Values
	    {
	        get { return this._innerCollection.Values; }
	    }

	    /// <summary>
	    /// Gets the value associated with the specified key.
	    /// </summary>
	    /// <param name="key">The key of the value to get.</param>
	    /// <returns>The value associated with the specified key.</returns>
	    public object this[string key]
	    {
	        // Throws KeyNotFoundException for a missing key, as Dictionary does.
	        get { return this._innerCollection[key]; }
	    }

	    object IDictionary<string, object>.this[string key]
	    {
            get { return this._innerCollection[key]; }
	        // Reads go through, while writes through the interface are refused like every other
	        // mutation.
	        set { throw new NotSupportedException(); }
	    }

	    /// <summary>
	    /// (Not Supported)
	    /// </summary>
	    public void Add(KeyValuePair<string, object> item)
		{
			throw new NotSupportedException();
		}

        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
		{
			throw new NotSupportedException();
		}

	    /// <summary>
	    /// (Not Supported)
	    /// </summary>
	    public void Clear()
	    {
            throw new NotSupportedException();
        }

	    bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
	    {
            // Matches only when both the key and the value equal a stored pair.
            return this._innerCollection.Contains(item);
	    }

	    void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
	    {
            ((ICollection<KeyValuePair<string, object>>) this._innerCollection).CopyTo(array, arrayIndex);
	    }

        /// <summary>
        /// Gets the number of key/value pairs contained in the ReadOnlyNameValueCollection.
        /// </summary>
	    public int Count
	    {
            get { return this._innerCollection.Count; }
	    }

	    /// <summary>
	    /// Gets a value indicating whether the ReadOnlyNameValueCollection is read-only. 
	    /// </summary>
	    public bool IsReadOnly
	    {
	        get { return true; }
	    }

	    /// <summary>
	    /// Returns an enumerator that iterates through the ReadOnlyNameValueCollection.
	    /// </summary>
	    public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
	    {
	        return this._innerCollection.GetEnumerator();
	    }

	    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	    {
	        return this._innerCollection.GetEnumerator();
	    }
        #endregion Methods
	}
}
