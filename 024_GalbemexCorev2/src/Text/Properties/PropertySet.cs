/*
 * Stores named properties in a case-insensitive table. Once the set is attached to a
 * PropertySetCollection, lookups and expansion go through that collection. An unattached set's Get
 * reads local entries, and can create them, under the shared set lock. For an attached set, the
 * collection's scoped search decides where a name is found or created. Expand and ExpandString
 * resolve references through the collection; without one, they return the raw value or the
 * unchanged input.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Schema;
using System.Xml.Serialization;

using Galbemex.Core.v2.Collections;

namespace Galbemex.Core.v2.Text.Properties
{
    /// <summary>
    /// Implements a collection
    /// </summary>
    public class PropertySet : PropertySetBase
    {
        /// <summary>
        /// Uses OrdinalIgnoreCase, so "Name" and "name" are the same entry.
        /// </summary>
        Dictionary<string, Property> m_properties = new Dictionary<string, Property>(StringComparer.OrdinalIgnoreCase);

        // Constructor
        public PropertySet()
        {
        }


        #region PropertySetCollection Collection
        PropertySetCollection m_collection;
        public PropertySetCollection Collection
        {
            get { return m_collection;  }
            // Set by PropertySetCollection.Add when this set is stored under a new path.
            internal set { m_collection = value;  }
        }
        #endregion

        /// <summary>
        /// Returns a property from the local collection
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Property GetLocal(string name)
        {
            Property ret;
            if (m_properties.TryGetValue(name, out ret))
                return ret;
            return null;
        }

        /// <summary>
        /// Returns a property stored locally or in parent.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Property Get(string name, bool createIfNotExists)
        {
            lock (m_lock)
            {
                Property ret;
                if (m_collection != null)
                {
                    // The collection may return a property held by an ancestor set, or create one
                    // elsewhere in the hierarchy, not only in this set.
                    ret = m_collection.Get(this, name, createIfNotExists);
                }
                else
                {
                    ret = GetLocal(name);
                    if (ret == null && createIfNotExists)
                    {
                        ret = new Property(name);
                        m_properties[name] = ret;
                    }
                    else
                        return ret;
                }
                return ret;
            }
        }


        public override Property GetOrCreate(string name)
        {
            return Get(name, true);
        }

        public override Property Get(string name)
        {
            Property p = Get(name, false);
            return p;
        }


        public override Property Remove(string name)
        {
            lock (m_lock)
            {
                Property ret = Get(name);
                if (ret != null)
                    m_properties.Remove(name);
                return ret;
            }
        }


        public override void Overwrite(Property p)
        {
            // Replaces any entry with the same name without merging and without taking the lock.
            // PropertySetBase.Set calls this while it already holds the lock.
            m_properties[p.Name] = p;
        }

        public override IEnumerable<Property> Properties
        {
            // This is the dictionary's live value collection, so adding entries while a caller
            // enumerates it makes that enumeration throw.
            get { return m_properties.Values; }
        }


        public string ToXml()
        {
            return null;
        }

        public string Expand(string name)
        {
            string ret;
            if (Collection != null)
                ret = Collection.Expand(this, name);
            else
                ret = this.GetValue(name);
            return ret;
        }

        public string ExpandString(string val)
        {
            if (Collection != null)
                val = Collection.ExpandString(this, val);
            return val;
        }
    }
}
