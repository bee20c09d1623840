/*
 * Stores settings in a dictionary keyed by the ordinal NameComparer, with one private lock around
 * each read and write. SetString and Delete call SignalChanged only when the content really
 * changes, and a null value means delete.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Galbemex.Core.v2.Configuration
{
    public class ConfigurationSettingsInMemory : ConfigurationSettings
    {
        private Dictionary<string , string> m_dict = new Dictionary<string, string>(NameComparer);

        public ConfigurationSettingsInMemory()
        {
        }

        #region IConfigurationSettings Members

        public override string GetString(string name)
        {
            lock (_lockObject)
            {
                string val;
                if (m_dict.TryGetValue(name, out val)) return val;
                return null;
            }
        }

        public override bool SetString(string name, string value)
        {
            lock (_lockObject)
            {
                // Because null deletes, the dictionary never holds a null value, and GetString
                // returning null always means the name is absent.
                if (value == null)
                {
                    return Delete(name);
                }

                string val;
                if (m_dict.TryGetValue(name, out val))
                {
                    // An unchanged value is neither stored nor signalled, and false is returned;
                    // Update relies on this to decide whether a common name changed.
                    if (value == val) return false;
                }
                m_dict[name] = value;

                // SignalChanged runs while the lock is held, so listeners are called inside it.
                SignalChanged();
                return true;
            }
        }

        public override string[] Names
        {
            get
            {
                lock (_lockObject)
                {
                    // Returns a fresh copy of the keys, so callers such as CompareNames can sort
                    // it in place without touching the dictionary.
                    string[] names = new string[m_dict.Count];
                    m_dict.Keys.CopyTo(names, 0);
                    return names;
                }
            }
        }

        public override int Count
        {
            get
            {
                lock (_lockObject)
                {
                    return m_dict.Count;
                }
            }
        }

        /// <summary>
        /// Delete the setting
        /// </summary>
        /// <returns>returns true iff the setting existed and could be deleted</returns>
        public override bool Delete(string name)
        {
            lock (_lockObject)
            {
                if (m_dict.ContainsKey(name))
                {
                    m_dict.Remove(name);
                    SignalChanged();
                    return true;
                }
                return false;
            }
        }
        #endregion

        private readonly object _lockObject = new object();
    }
}
