/*
 * Stores values under separator-delimited names in a dictionary. When a value is added under a new
 * name, missing ancestor names are inserted with DefaultValue, walking upward until an existing
 * name is reached, so parents can later be listed and found. HierarchyPath supplies the name rules
 * for parents, direct children and last segments. An optional reverse map from value to name,
 * switched on through UseEntryLookup, turns GetPath into a hash lookup instead of a scan. The add,
 * remove and lookup methods run under m_lock, and because C# locks are reentrant, AddUnique and
 * Remove(T) can call Add and GetPath while already holding it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Galbemex.Core.v2.Collections
{
    public class HierarchyCollection<T>
    {
        /// <summary>
        /// Filter used by MakeList: it receives each stored name with its value and returns true to
        /// keep that entry.
        /// </summary>
        public delegate bool Predicate(string name, T value);

        public bool UseEntryLookup
        {
            get { return m_entryLookup != null; }
            // Turning the lookup on rebuilds the reverse map from the current contents and skips
            // null values, which cannot be dictionary keys. When two names hold equal values, the
            // one enumerated last wins. Turning it off drops the map, and GetPath then falls back
            // to a reference scan.
            set
            {
                if (UseEntryLookup == value) return;

                lock (m_lock)
                {
                    if (value)
                    {
                        m_entryLookup = new Dictionary<T, string>();
                        foreach (KeyValuePair<string, T> kvp in m_collection)
                        {
                            if (kvp.Value != null) m_entryLookup[kvp.Value] = kvp.Key;
                        }
                    }
                    else
                    {
                        m_entryLookup = null;
                    }
                }
            }
        }
        /// <summary>
        /// Forward map from full name to value, including the placeholder entries that Add creates
        /// for ancestors.
        /// </summary>
        Dictionary<string, T> m_collection;

        public HierarchyCollection(bool caseSensitive, char separator) : this(new HierarchyPath(caseSensitive, separator)) { }
        protected object m_lock = new object();
        HierarchyPath m_nameHierarchy = null;
        public HierarchyPath NameHierarchy
        {
            get { return m_nameHierarchy; }
        }

        /// <summary>
        /// Null whenever UseEntryLookup is off; the property reads its state from this field alone.
        /// </summary>
        Dictionary<T, string> m_entryLookup = null; // reverse name lookup
        public HierarchyCollection(HierarchyPath nh)
        {
            m_nameHierarchy = nh;
            m_collection = new Dictionary<string, T>();
        }
        /// <summary>
        /// Missing parent names are added with default values.
        /// Adding a null element will remove it( that is, replaces it with null).
        /// Adding data with a null name removes that data.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="newObject"></param>
        /// <returns>Returned object</returns>
        public virtual T Add(string name, T newObject)
        {
            if (newObject == null)
            {
                RemoveName(name);
                return default(T);
            }
            if (name == null)
            {
                Remove(newObject);
                return newObject;
            }

            lock (m_lock)
            {
                T oldObject;
                if (m_collection.TryGetValue(name, out oldObject))
                {
                    // Storing the very same reference again is a no-op, so the reverse map is left
                    // untouched.
                    if ((object)oldObject == (object)newObject) return newObject;
                }
                m_collection[name] = newObject;
                if (UseEntryLookup)
                {
                    // The old value's mapping is removed before the new one is written, so values
                    // equal by Equals keep their reverse entry.
                    if (oldObject != null) m_entryLookup.Remove(oldObject);
                    m_entryLookup[newObject] = name;
                }


                // Only a name that already held a non-null value skips the ancestor walk; a new
                // name, or one holding a null placeholder, continues below.
                if (oldObject != null) return newObject;
                string thisName = name;

                // if we did not override old data then we need to add dummy data
                while (!string.IsNullOrEmpty(thisName))
                {
                    // Worked example with separator '/': adding "a/b/c" to an empty collection
                    // inserts placeholders for "a/b", then "a", then "", since GetParentName("a")
                    // yields "". The empty name then ends the loop. If "a" already existed, the
                    // walk would stop right after adding "a/b". Placeholders are never entered in
                    // the reverse map.
                    thisName = NameHierarchy.GetParentName(thisName);
                    T parentSig;
                    if (m_collection.TryGetValue(thisName, out parentSig))
                    {
                        break;
                    }
                    m_collection[thisName] = DefaultValue();
                }

                return newObject;
            }
        }

        /// <summary>
        /// Value stored for ancestor names that Add creates implicitly; override it to give
        /// placeholders something other than default(T).
        /// </summary>
        protected virtual T DefaultValue()
        {
            return default(T);
        }

        public T AddUnique(string name, T newObject)
        {
            lock (m_lock)
            {
                // ContainsValue scans all values with T's default equality comparer. Add runs
                // under the same lock, so no other thread can insert between the check and the
                // add.
                if (m_collection.ContainsValue(newObject))
                {
                    ApplicationMonitor.ThrowException(new ApplicationException("Trying to add already existing data"));
                }
                return Add(name, newObject);
            }
        }

        public T Remove(string name)
        {
            lock (m_lock)
            {
                T val;
                // Returns default(T) when the name is absent.
                if (m_collection.TryGetValue(name, out val)) m_collection.Remove(name);
                return val;
            }

        }

        public List<NamedEntry<T>> Entries
        {
            get
            {
                // This predicate accepts everything, so the result is a snapshot of all stored
                // entries, placeholders included.
                return MakeList(delegate (string name, T value)
                {
                    return true;
                });
            }
        }

        public List<NamedEntry<T>> GetChildren(string parent)
        {
            return MakeList(delegate (string name, T value)
            {
                // Only direct children pass: with parent "a", "a/b" is kept, but "a/b/c" and "ab"
                // are not.
                if (NameHierarchy.IsChildName(parent, name)) return true;
                else return false;
            });
        }
        /// <summary>
        /// Returns only the last name segment of each direct child; runs under the lock.
        /// </summary>
        public string[] GetChildNames(string parent)
        {
            List<string> lst = new List<string>();
            lock (m_lock)
            foreach (string name in m_collection.Keys)
            {
                if (NameHierarchy.IsChildName(parent, name))
                {
                    // GetLocalName returns the last segment, so "a/b" contributes "b".
                    string localName = NameHierarchy.GetLocalName(name);
                    lst.Add(localName);
                }
            }
            return lst.ToArray();
        }
        public T Get(string path)
        {
            // A null path reads the entry stored under the empty name, which Add creates as the
            // topmost placeholder.
            if (path == null) path = "";
            T ret;
            lock (m_lock) m_collection.TryGetValue(path, out ret);
            return ret;
        }
        public List<NamedEntry<T>> MakeList(Predicate op)
        {
            lock (m_lock)
            {
                // The list is built while holding the lock, so the caller gets a snapshot it can
                // iterate after other threads change the collection. The predicate also runs under
                // the lock.
                List<NamedEntry<T>> lst = new List<NamedEntry<T>>();
                foreach (KeyValuePair<string, T> kvp in m_collection)
                {
                    if (op(kvp.Key, kvp.Value))
                        lst.Add(new NamedEntry<T>(kvp.Key, kvp.Value));
                }


                return lst;
            }
        }
        public List<NamedEntry<T>> AllEntries
        {
            get
            {
                lock (m_lock)
                {
                    List<NamedEntry<T>> lst = new List<NamedEntry<T>>();
                    foreach (KeyValuePair<string, T> kvp in m_collection)
                    {

                        lst.Add(new NamedEntry<T>(kvp.Key, kvp.Value));
                    }


                    return lst;
                }
            }
        }

        public string GetPath(T obj)
        {
            lock (m_lock)
            {
                // With the reverse map, matching uses T's Equals and hash code. The scan below
                // matches only the same reference, so the two modes can disagree for equal but
                // distinct objects. Both return null when nothing matches.
                if (UseEntryLookup)
                {
                    string name;
                    m_entryLookup.TryGetValue(obj, out name);
                    return name;
                }

                foreach (KeyValuePair<string, T> kvp in m_collection)
                {
                    if ((object)kvp.Value == (object)obj) return kvp.Key;
                }
                return null;
            }
        }
        public T RemoveName(string name)
        {
            lock (m_lock)
            {
                T obj;
                if (m_collection.TryGetValue(name, out obj))
                {
                    m_collection.Remove(name);
                    // Keeps the reverse map in step with the forward map.
                    if (UseEntryLookup) m_entryLookup.Remove(obj);
                }
                return obj;
            }
        }
        public string Remove(T value)
        {
            lock (m_lock)
            {
                // GetPath takes m_lock again, which is allowed because the lock is reentrant, so
                // the find-and-remove happens as one step. Returns null when the value is not
                // stored.
                string path = GetPath(value);
                if (path == null) return null;
                m_collection.Remove(path);
                if (UseEntryLookup) m_entryLookup.Remove(value);
                return path;
            }
        }
    }
}
