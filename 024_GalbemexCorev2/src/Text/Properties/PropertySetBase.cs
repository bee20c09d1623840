/*
 * Supplies the shared behaviour of property sets on top of abstract lookup, creation, overwrite,
 * removal and enumeration members. Writes, reads and XML serialization all run under one lock per
 * set. Monitor locks are re-entrant, so the derived Get and GetOrCreate may take that lock again
 * inside these calls. Adding a property merges it into an existing property of the same name, or
 * stores it as a new entry. Merging from another set copies that set's entries first. The set also
 * serves as a string lookup for reference expansion by returning property values by name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Xml.Schema;
using Galbemex.Core.v2.Collections;
using System.Collections;

namespace Galbemex.Core.v2.Text.Properties
{
    /// <summary>
    /// INTERNAL
    /// </summary>
    public abstract class PropertySetBase : IPropertySet, ICollection<Property>, IXmlSerializable, IStringLookup
    {
        #region readonly members
        /// <summary>
        /// Shared by every locking member and by lockMe/unLockMe, so another set can hold this lock
        /// while it copies this set for a merge.
        /// </summary>
        protected object m_lock = new object();
        #endregion


        /// <summary>
        /// lockMe and unLockMe must be paired, with unLockMe in a finally block as
        /// Merge(PropertySet) does; an unmatched Enter leaves the set locked for other threads.
        /// </summary>
        internal void lockMe()
        {
            Monitor.Enter(m_lock);
        }
        internal void unLockMe()
        {
            Monitor.Exit(m_lock);
        }


        /// <summary>
        /// Adds a value to the property set
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Property AddValue(string name, string value)
        {
            lock (m_lock)
            {
                // Creates the property if it is missing, so calling AddValue on an existing name
                // only replaces its value and keeps its attributes.
                Property v = GetOrCreate(name);
                v.Value = value;
                return v;
            }
        }
        public Property SetValue(string name, string value)
        {
            return AddValue(name, value);
        }

        public virtual Property Set(Property prop)
        {
            lock (m_lock)
            {
                // An existing property takes the incoming value, when that value is non-empty, and
                // the incoming attributes. Otherwise the incoming object itself becomes the entry,
                // not a copy, so later changes to it show in the set.
                Property v = Get(prop.Name);
                if (v != null)
                    v.Merge(prop);
                else
                    Overwrite(prop);
                return v;
            }
        }

        public abstract Property Get(string name);
        public abstract Property GetOrCreate(string name);
        public abstract void Overwrite(Property p);
        public abstract Property Remove(string name);
        public abstract IEnumerable<Property> Properties { get; }

        /// <summary>
        /// Returns value only or NULL if property does not exist.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetValue(string name)
        {
            lock (m_lock)
            {
                // For a set attached to a collection, Get may search ancestor sets, so the value
                // can come from a parent scope.
                Property v = Get(name);
                if (v == null) return null;
                return v.Value;
            }
        }
        /// <summary>
        /// Returns value only or NULL if property does not exist.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetValue(string name, string defaultValue)
        {
            lock (m_lock)
            {
                Property v = Get(name);
                // The default is used only when the property is missing; an existing property with
                // a null value returns null.
                if (v == null) return defaultValue;
                return v.Value;
            }
        }

        public void Merge(IEnumerable<Property> ps)
        {
            lock (m_lock)
            {
                foreach (var prop in ps)
                {
                    // Each item goes through Add and then Set, so a property with a name already
                    // in the set is merged into it rather than replacing it.
                    Add(prop);
                }
            }
        }


        /// <summary>
        /// Copies the properties of ps under its lock, releases it, and then merges the copy under
        /// this set's lock, so the two locks are never held together.
        /// </summary>
        public void Merge(PropertySet ps)
        {
            Debug.Assert( ps != null );
            if (ps == null)
                return;
            List<Property> items;
            try
            {
                ps.lockMe();
                items = new List<Property>(ps.Properties);
            }
            finally
            {
                ps.unLockMe();
            }
            this.Merge(items);
        }


        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null; // the schema is undefined at this time
        }

        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            lock (m_lock)
            {
                // Each parsed property is added through Add, so reading merges into existing
                // entries instead of clearing the set first.
                PropertyXmlSerializer.ReadXml(reader, this);
            }
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            lock (m_lock)
            {
                PropertyXmlSerializer.WriteXml(writer, this);
            }
        }


        #endregion

        #region IPropertySet Members

        #endregion


        public Property Get(string name, Property defaultVal)
        {
            // Returns the caller's default when no property is found, and leaves the set
            // unchanged.
            Property ret = Get(name);
            if (ret != null)
                return ret;
            return defaultVal;
        }
        #region ICollection<Property> Members

        public void Add(Property item)
        {
            Set(item);
        }

        public void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Contains(Property item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyTo(Property[] array, int arrayIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Count
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Remove(Property item)
        {
            // Removes by the item's name, so any property with that name is removed, not only this
            // exact object.
            Property p = this.Remove(item.Name);
            return p != null;
        }

        #endregion

        #region IEnumerable<Property> Members

        public IEnumerator<Property> GetEnumerator()
        {
            return Properties.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Properties.GetEnumerator();
        }

        #endregion

        #region IPropertySet Members

        IPropertySet IPropertySet.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Creates a clone.
        /// </summary>
        /// <returns></returns>
        private PropertySet Clone()
        {
            // Each Add on the empty new set finds no match and stores p itself. The clone
            // therefore has its own table but shares the Property objects, so changing a value
            // through either set shows in both.
            PropertySet ret = new PropertySet();
            foreach (Property p in this)
                ret.Add(p);
            return ret;
        }
        #endregion

        #region IStringLookup Members

        public string GetString(string name)
        {
            // Lets reference expansion resolve names as property values; a missing name returns
            // null.
            return GetValue(name);
        }

        #endregion

        #region IStringLookup Members


        public string[] Names
        {
            get 
            {
                List<string> ret = new List<string>();
                // Enumerates Properties without taking the lock.
                foreach (Property p in this.Properties)
                {
                    ret.Add(p.Name);
                }
                return ret.ToArray();
            }
        }

        #endregion
    }
}
