/*
 * Organises property sets in a '/'-separated hierarchy and resolves property names by scope. When
 * a set asks for a name, its own path is looked up. Find then checks that path and each ancestor
 * path in turn, and takes the first set that holds the name locally. For a name with several
 * levels, the same relative sub-path is searched under each ancestor. Expansion reads a value
 * through this scoped lookup and passes the set to Replacer, so references inside the value
 * resolve the same way.
 */
using Galbemex.Core.v2.Collections;

namespace Galbemex.Core.v2.Text.Properties
{
    public class PropertySetCollection : HierarchyCollection<PropertySet>
    {
        public PropertySetCollection() : base(false, '/') { }

        /// <summary>
        /// When false, the scoped Get returns null for every name, so attached sets resolve nothing
        /// through the collection.
        /// </summary>
        bool m_isScoped = true;
        public bool IsScoped
        {
            get { return m_isScoped; }
            set { m_isScoped = value;  }
        }

        public override PropertySet Add(string path, PropertySet newObject)
        {
            lock (m_lock)
            {
                // If a set already exists at the path, it takes in the new set's properties and is
                // returned. newObject itself is not stored or attached, so callers should use the
                // return value.
                PropertySet ps = this.Get(path);
                if (ps != null)
                {
                    ps.Merge(newObject);
                }
                else
                {
                    base.Add(path, newObject);
                    ps = newObject;
                    ps.Collection = ( this );
                }
                return ps;
            }
        }


        public PropertySet GetOrCreate(string path)
        {
            PropertySet ps = Get(path);
            if (ps == null)
            {
                ps = new PropertySet();
                base.Add(path, ps);
            }
            return ps;
        }

        /// <summary>
        /// Allows for overloading this creator
        /// </summary>
        /// <returns></returns>
        public virtual PropertySet CreatePropertySet()
        {
            return new PropertySet();
        }

        /// <summary>
        /// Searches for the property set
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        internal Property Find(string basePath, string directory, string name)
        {
            lock (m_lock)
            {
                while (true)
                {
                    // Each pass builds the set path from the current basePath, merged with
                    // directory when the name had one, so the relative part is tried at every
                    // level.
                    string propSetName = basePath;

                    if (directory != null)
                    {
                        propSetName = NameHierarchy .MergeNameParts( basePath, directory);
                    }

                    PropertySet propSet = Get(propSetName);
                    if (propSet != null)
                    {
                        Property p = propSet.GetLocal(name);
                        if (p != null)
                            return p;
                    }
                    // The root check comes after the lookup, so the root path is itself searched
                    // before the loop ends and returns null.
                    if (NameHierarchy.IsRoot(basePath))
                    {
                        break;
                    }
                    basePath = NameHierarchy.GetParentName(basePath);
                }
                return null;
            }
        }

        /// <summary>
        /// Searches up the hierarchy path until the propertyset is found or the root is hit.
        /// </summary>
        /// <param name="basePath">Absolute path - contains PropertySet names only
        /// /aa/bb
        /// </param>
        /// <param name="name"></param>
        /// <returns></returns>
        internal Property Get(PropertySet propertySet, string name, bool createIfDoesNotExist)
        {
            if (!IsScoped)
                return null;

            string relativePath = null;

            string basePath = GetPath(propertySet);

            // A multi-level name is split in two: its parent part becomes the relative path
            // searched under each scope, and its last part becomes the local name.
            if (NameHierarchy.GetNameLevel(name) > 1)
            {
                relativePath = NameHierarchy.GetParentName(name);
                name = NameHierarchy.GetLocalName(name);
            }

            Property ret = Find(basePath, relativePath, name);

            if (ret != null || createIfDoesNotExist == false)
                return ret;
            else // create a new one
            {
                // A missing property is created in the set at basePath plus the relative path,
                // which is the most specific scope; that set is created first if needed.
                string dunno = NameHierarchy.MergeNameParts( basePath, relativePath );
                PropertySet ps = GetOrCreate(dunno);
                ret = ps.GetOrCreate(name);
                return ret;
            }
        }
        public string ExpandString(PropertySet ps, string s)
        {
            string str = Replacer.ExpandString(s, ps);
            return str;
        }

        /// <summary>
        ///  ps or a parent of it contains the name which may have references
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string Expand(PropertySet ps, string name)
        {
            if (ps == null)
                return null;
            string s = ps.GetValue(name);
            return ExpandString(ps, s);
        }

        public string ExpandString(string path, string s)
        {
            PropertySet ps = Get(path);
            return ExpandString(ps, s);
        }

        public string Expand(string path, string name)
        {
            PropertySet ps = Get(path);
            return Expand(ps, name);
        }
    }
}
