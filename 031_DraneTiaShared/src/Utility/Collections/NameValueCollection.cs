using System;
using System.Collections.Generic;

namespace DraneTia.Shared.Utility.Collections
{
    /// <summary>
    /// Represents a key/value collection.
    /// </summary>
    [Serializable]
    public class NameValueCollection : Dictionary<string, object>, INameValueCollection
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the NameValueCollection class.
        /// </summary>
        public NameValueCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NameValueCollection class.
        /// </summary>
        /// <param name="capacity">Initial capacity..</param>
        public NameValueCollection(int capacity) : base(capacity, StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NameValueCollection class.
        /// </summary>
        /// <param name="dictionary">The dictionary to copy values from.</param>
        public NameValueCollection(IDictionary<string, object> dictionary) : base(dictionary, StringComparer.OrdinalIgnoreCase)
        {
        }
        #endregion Constructors
        #region Methods

        /// <summary>
        /// Adds the items from the passed collection to this collection.
        /// </summary>
        /// <param name="dictionary">The dictionary containing the values to add to this collection.</param>
        public void AddRange(IDictionary<string, object> dictionary)
        {
            // Uses Add, so a key already present, compared case-insensitively, throws partway
            // through and leaves the earlier pairs added.
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            foreach (var pair in dictionary)
                base.Add(pair.Key, pair.Value);
        }

        #endregion Methods
    }
}
