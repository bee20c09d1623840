/*
 * Stores named string values in a dictionary with ordinal or ignore-case name matching. Names
 * starting with '%' are read from the process environment instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galbemex.Core.v2.Text
{
    public class StringSettings : IStringSettings
    {
        Dictionary<string, string> m_vars;

        /// <summary>
        /// Always returns true; invalid input throws from Define.
        /// </summary>
        public bool SetString(string name, string value)
        {
            this[name] = value;
            return true;
        }

        public string[] Names
        {
            get
            {
                string[] names = new string[m_vars.Count];
                m_vars.Keys.CopyTo(names, 0);
                return names;
            }
        }
        public string GetString(string name)
        {
            // "%PATH" reads the environment variable PATH. Such names are never stored.
            if (name[0] == '%')
            {
                return Environment.GetEnvironmentVariable(name.Substring(1));
            }
            string val;
            if (m_vars.TryGetValue(name, out val))
                return val;
            else
                return null;
        }

        /// <summary>
        /// Checks the dictionary only, so '%' names are never reported as defined.
        /// </summary>
        public bool IsDefined(string name)
        {
            string val;
            return m_vars.TryGetValue(name, out val);
        }


        public static StringSettings Create(bool ignoreCase)
        {
            return new StringSettings(ignoreCase);
        }

        StringSettings(bool ignoreCase)
        {
            IEqualityComparer<string> ec = ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            m_vars = new Dictionary<string, string>(ec);
        }

        public string this[string name]
        {
            get
            {
                return GetString(name);
            }
            set
            {
                Define(name, value);
            }
        }
        /// <summary>
        /// Rejects null values and '%' names and overwrites existing names. Entries are removed
        /// only through Remove.
        /// </summary>
        public void Define(string name, string val)
        {
            if (val == null)
            {
                string msg = string.Format("Illegal to set variable '{0}' to null", name);
                throw new ApplicationException(msg);
            }
            if (name[0] == '%')
            {
                throw new ApplicationException("Currently disallowed to set environment variables: " + name);
            }
            m_vars[name] = val;
        }

        public void Remove(string name)
        {
            m_vars.Remove(name);
        }

        public void Clear()
        {
            m_vars.Clear();
        }

        /// <summary>
        /// Writes pairs as "a=1;b=2" in dictionary order, with no escaping.
        /// </summary>
        public override string ToString()
        {
            bool bFirst = true;
            StringBuilder sb = new StringBuilder();
            foreach (var p in m_vars)
            {
                if (bFirst)
                {
                    bFirst = false;
                }
                else
                {
                    sb.Append(';');
                }
                sb.Append(p.Key);
                sb.Append('=');
                sb.Append(p.Value);
            }
            return sb.ToString();
        }
    }
}
