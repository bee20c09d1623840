/*
 * Scoped variable store: each instance keeps local values in a dictionary and falls back to its
 * parent for names it lacks, and CreateChild builds the chain. A value may be a string, a
 * ComputeVal delegate called on every read, or another object read through ToString. GetString
 * expands references through Replacer, using VariableDelimiter as the marker and this instance as
 * the lookup, so references resolve through the same chain. The default delimiter '\0' turns
 * expansion off. m_lock guards local state, and deriving from PropertyGenerator lets an instance
 * be both a property object and its own settings store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galbemex.Core.v2.Text
{
    public class Variables : PropertyGenerator, IVariables
    {
        IVariables m_parent;
        public IVariables Parent
        {
            get { return m_parent; }
        }
        char m_variableDelimiter = '\0';
        public char VariableDelimiter
        {
            get
            {
                return m_variableDelimiter;
            }
            set
            {
                lock (m_lock)
                {
                    m_variableDelimiter = value;
                }
            }
        }

        object m_lock = new object();
        bool m_ignoreCase;
        Dictionary<string, object> m_vars;
        public delegate string ComputeVal(string name, Variables vars);


        /// <summary>
        /// With delimiter '$', a="x" and b="$a$y", GetString("b") gives "xy". Replacer's lookups
        /// call back into GetString and take m_lock again on the same thread, which Monitor locks
        /// allow.
        /// </summary>
        public string Expand(string val)
        {
            lock (m_lock)
            {
                if (VariableDelimiter == 0)
                    return val;
                var res = Replacer.ExpandString(val, this, VariableDelimiter);
                return res;

            }
        }
        public virtual bool SetString(string name, string value)
        {
            return SetObject(name, value);
        }
        string[] GetLocalNames()
        {
            string[] names = new string[m_vars.Count];
            m_vars.Keys.CopyTo(names, 0);
            return names;
        }

        /// <summary>
        /// Without a parent, local names come in dictionary order. With a parent, local and
        /// inherited names are merged into a sorted set using this instance's case rule, so a name
        /// defined in both appears once.
        /// </summary>
        public virtual string[] Names
        {
            get
            {
                lock (m_lock)
                {
                    if (Parent == null)
                        return GetLocalNames();
                    StringSet set = new StringSet(m_ignoreCase);
                    set.AddRange(GetLocalNames());
                    set.AddRange(Parent.Names);
                    return set.ToArray();
                }
            }
        }

        /// <summary>
        /// A value found in a parent is still evaluated and expanded by this instance, so a
        /// delegate receives the child and the child's delimiter applies.
        /// </summary>
        public virtual string GetString(string name)
        {
            var val = GetObject(name);
            if (val == null)
                return null;
            string ret = EvaluateToString(name, val);
            return ret;
        }

        public virtual string GetStringNoExpand(string name)
        {
            var val = GetObject(name);
            if (val == null)
                return null;
            string ret = EvaluateToRawString(name, val);
            return ret;
        }


        /// <summary>
        /// The parent lookup happens after m_lock is released, so only one instance's lock is held
        /// at a time.
        /// </summary>
        public virtual object GetObject(string name)
        {
            lock (m_lock)
            {
                object val;
                if (m_vars.TryGetValue(name, out val))
                    return val;
            }
            var parent = Parent;
            if (parent == null)
                return null;
            else
                return parent.GetObject(name);
        }

        public virtual bool IsDefined(string name)
        {
            object val;
            bool bContains = false;
            lock (m_lock)
            {
                bContains = m_vars.TryGetValue(name, out val);
            }
            if (!bContains && Parent != null)
                return Parent.IsDefined(name);
            else
                return bContains;
        }



        /// <summary>
        /// Subclasses override this so that CreateChild returns children of their own type.
        /// </summary>
        protected virtual Variables CreateNew()
        {
            Variables vars = new Variables(m_ignoreCase);
            return vars;
        }
        public Variables CreateChild()
        {
            Variables vars = CreateNew();
            vars.m_parent = this;
            return vars;
        }
        public bool IgnoreCase
        {
            get
            {
                return m_ignoreCase;
            }
        }
        public Variables()
            : this(false)
        {
        }
        public Variables(bool ignoreCase)
        {
            m_ignoreCase = ignoreCase;
            IEqualityComparer<string> ic = ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            m_vars = new Dictionary<string, object>(ic);
        }


        /// <summary>
        /// A string is returned as is, a ComputeVal is called with the key and this instance, and
        /// any other object goes through ToString.
        /// </summary>
        internal string EvaluateToRawString(string key, object val)
        {
            if (val == null)
                return null;
            else if (val is string)
                return (string)val;
            else if (val is ComputeVal)
                return ((ComputeVal)val)(key, this);
            else
                return val.ToString();
        }

        internal string EvaluateToString(string key, object val)
        {
            var raw = EvaluateToRawString(key, val);
            if (raw != null)
            {
                var res = Expand(raw);
                return res;
            }
            else
                return null;

        }

        public string this[string name]
        {
            get
            {
                return GetString(name);
            }
            set
            {
                SetString(name, value);
            }
        }

        /// <summary>
        /// A null value removes the local entry, which makes a parent's value for that name, if
        /// any, visible again. Always returns true.
        /// </summary>
        public virtual bool SetObject(string name, object val)
        {
            lock (m_lock)
            {
                if (val == null)
                {
                    Remove(name);
                }
                else
                    m_vars[name] = val;
            }
            return true;

        }
        /// <summary>
        /// The value is expanded once, when stored, so later changes to the variables it references
        /// do not affect it.
        /// </summary>
        public void SetStringExpand(string name, string val)
        {
            val = Expand(val);
            SetObject(name, val);
        }



        public bool IsDelegate(string name)
        {
            var val = GetObject(name);
            if (val != null && val is ComputeVal)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Removes only the local entry; the same name in a parent stays visible.
        /// </summary>
        public void Remove(string name)
        {
            lock (m_lock)
            {
                m_vars.Remove(name);
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                m_vars.Clear();
            }

        }

        /// <summary>
        /// Lists every name across the chain as "name=value" joined by ';'. Values are raw and
        /// unexpanded, and delegates are called.
        /// </summary>
        public override string ToString()
        {
            bool bFirst = true;
            StringBuilder sb = new StringBuilder();
            foreach (var key in Names)
            {
                if (bFirst)
                {
                    bFirst = false;
                }
                else
                {
                    sb.Append(';');
                }
                sb.Append(key);
                sb.Append('=');
                sb.Append(GetStringNoExpand(key));
            }
            return sb.ToString();
        }


        /// <summary>
        /// This instance is both the property object and its settings store.
        /// </summary>
        public T CreateProperties<T>(string prefix) where T : class, IPropertyGenerator, new()
        {
            var ret = PropertyGenerator.Create(this as T, this, prefix);
            return ret;
        }

        public T CreateProperties<T>() where T : class, IPropertyGenerator, new()
        {
            var ret = PropertyGenerator.Create(this as T, this, null);
            return ret;
        }


        /// <summary>
        /// obj gets a new case-sensitive Variables as its store.
        /// </summary>
        public static T CreateProperties<T>(T obj) where T : class, IPropertyGenerator, new()
        {
            Variables vars = new Variables(false);
            var ret = PropertyGenerator.Create(obj, vars, null);
            return ret;
        }

    }
}
