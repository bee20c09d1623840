/*
 * Base class for string settings stores that tell listeners about changes and can be made to match
 * another settings set. Subclasses supply storage through GetString, SetString and Names, and call
 * SignalChanged after each change. While Silent is set, those signals are swallowed and only
 * recorded; one notification fires when silence ends. The static Update, also reached through
 * UpdateTo, uses CompareNames to split the names into added, deleted and common sets and applies
 * them while silent. A batch of edits therefore raises at most one event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Galbemex.Core.v2.Collections;
using Galbemex.Core.v2.Text;

namespace Galbemex.Core.v2.Configuration
{
    /// <summary>
    /// Implements a settings object to store/retrieve configuration data.
    /// This class is marked abstract; the class that implements the storage interface is responsible for all storage related errors
    /// </summary>
    public abstract class ConfigurationSettings : Settings, IConfigurationSettings
    {
        /// <summary>
        /// Ordinal comparison is used for sorting in CompareNames and as the key comparer of
        /// ConfigurationSettingsInMemory, so names that differ only in case are distinct settings.
        /// </summary>
        public static StringComparer NameComparer = StringComparer.Ordinal;

        #region IStringSettings Members
        public abstract override string GetString(string name);
        public abstract override bool SetString(string name, string value);
        public abstract override string[] Names { get; }

        #endregion

        #region IConfigurationSettings Members
        public virtual void AddListener(ConfigurationSettingsChangedDelegate del)
        {
            this.ConfigurationSettingsChangedEvent += del;
        }

        public virtual void RemoveListener(ConfigurationSettingsChangedDelegate del)
        {
            this.ConfigurationSettingsChangedEvent -= del;
        }

        /// <summary>
        /// Counts the event's invocation list, so a delegate added twice counts twice.
        /// </summary>
        public virtual int ListenerCount()
        {
            if (ConfigurationSettingsChangedEvent == null) return 0;
            Delegate[] arr = ConfigurationSettingsChangedEvent.GetInvocationList();
            if (arr == null) return 0;
            return arr.Length;
        }

        private event ConfigurationSettingsChangedDelegate ConfigurationSettingsChangedEvent;

        /// <summary>
        /// By default this builds the whole Names array only to take its length;
        /// ConfigurationSettingsInMemory overrides it with the dictionary count.
        /// </summary>
        public virtual int Count
        {
            get { return Names.Length; }
        }

        /// <summary>
        /// Remove all the contents of the settings object
        /// Default implementation calls Delete for each of the names returned by Names.
        /// </summary>
        public virtual bool Clear()
        {
            // Names is read once into an array before the loop, so deleting entries does not
            // disturb the enumeration. The result is true when there were names, whatever each
            // Delete returned.
            int count = 0;
            foreach (string name in Names)
            {
                this.Delete(name);
                count++;
            }
            return count > 0;
        }

        public virtual IEnumerable<ConfigurationSettingsEntry> Entries
        {
            get
            {
                // The iterator runs lazily: names come from one Names call, but each value is read
                // with GetString only when its entry is yielded.
                foreach (string name in Names)
                {
                    ConfigurationSettingsEntry cse = new ConfigurationSettingsEntry(name, GetString(name));
                    yield return cse;
                }
            }
        }


        #endregion

        #region Implementation

        protected ConfigurationSettings()
        {
        }
        /// <summary>
        /// 0 means not silent, 1 means silent with no change yet, and -1 means silent with at least
        /// one change held back.
        /// </summary>
        private int m_isSilent = 0;

        protected void SignalChanged()
        {
            // While silent, a change is recorded as -1 instead of raising the event.
            if (m_isSilent!=0)
            {
                m_isSilent = -1;
                return;
            }
            if (this.ConfigurationSettingsChangedEvent != null)
                this.ConfigurationSettingsChangedEvent(this);
        }

        public bool Silent
        {
            get { return m_isSilent!=0; 
            }
            set
            {
                if (value == true)
                {
                    // Setting Silent again while already silent leaves a pending -1 in place, so a
                    // recorded change is not lost.
                    if (m_isSilent!=0) return;
                    m_isSilent = 1;
                }
                else
                {
                    int val = m_isSilent;
                    // The flag is reset to 0 before SignalChanged is called, so the call raises
                    // the event instead of being recorded again. Example: Silent=true sets 1, two
                    // SetString calls set -1, and Silent=false resets to 0 and raises exactly one
                    // event.
                    m_isSilent = 0;
                    // ok, so here we have been silent and changed stuff.
                    if (val < 0) SignalChanged();
                    
                }
            }
        }

        /// <summary>
        /// update me to appear equal to the settings in newValues
        /// returns true if any change has taken place. 
        /// </summary>
        public bool UpdateTo(IConfigurationSettings newValues)
        {
            return Update(this, newValues);
        }


        /// <summary>
        /// Sorts both arrays in place with NameComparer, then walks them together like a merge. An
        /// output is null, not empty, when it has no names. Example: org {b,a,c} and new {c,d,a}
        /// sort to {a,b,c} and {a,c,d}. The walk gives a as common, b as deleted (b&lt;c), c as
        /// common, and then d as added once org runs out.
        /// </summary>
        public static void CompareNames(string[] orgNames, string[] newNames, out string[] commonNames, out string[] addedNames, out string[] deletedNames)
        {
            List<string> added = new List<string>();
            List<string> deleted = new List<string>();
            List<string> common = new List<string>();
            commonNames = null;
            deletedNames = null;
            addedNames = null;

            // When either side is empty, the other array is returned as given, unsorted, and
            // commonNames stays null.
            if (orgNames == null || orgNames.Length == 0)
            {
                commonNames = null;
                addedNames = newNames;
                deletedNames = null;
                return;
            }
            if (newNames == null || newNames.Length == 0)
            {
                commonNames = null;
                addedNames = null;
                deletedNames = orgNames;
                return;
            }

            Array.Sort(orgNames, NameComparer);
            Array.Sort(newNames, NameComparer);

            int idxOrg = 0;
            int idxNew = 0;
            while (true)
            {
                if (idxOrg >= orgNames.Length)
                {
                    // add the rest of the new ones
                    while (idxNew < newNames.Length)
                    {
                        added.Add(newNames[idxNew]);
                        idxNew++;
                    }
                    break;
                }
                if (idxNew >= newNames.Length)
                {
                    // delete the rest of the old ones
                    while (idxOrg < orgNames.Length)
                    {
                        deleted.Add(orgNames[idxOrg]);
                        idxOrg++;
                    }
                    break;
                }

                int comp = NameComparer.Compare(orgNames[idxOrg], newNames[idxNew]);
                if (comp == 0)
                {
                    common.Add(orgNames[idxOrg]);
                    idxOrg++;
                    idxNew++;
                    continue;
                }
                if (comp < 0)
                {
                    // name[idxOrg] <  name[idxNew], so old one has been deleted
                    deleted.Add(orgNames[idxOrg]);
                    idxOrg++;
                    continue;
                }
                // name[idxOrg] > name[idxNew], so there is a new one
                added.Add(newNames[idxNew]);
                idxNew++;


            }
            if (added.Count > 0) addedNames = added.ToArray();
            if (deleted.Count > 0) deletedNames = deleted.ToArray();
            if (common.Count > 0) commonNames = common.ToArray();
        }

        /// <summary>
        /// copy all the contents of newValues over oldValues
        /// </summary>
        /// <returns>returns true if any changes have been made</returns>
        public static bool Update(IConfigurationSettings oldValues, IConfigurationSettings newValues)
        {
            // A missing target is only acceptable when there is also nothing to copy; otherwise it
            // is reported through ApplicationMonitor.ThrowException.
            if (oldValues == null)
            {
                if (newValues == null) return false; // neither really exist
                ApplicationMonitor.ThrowException(new ApplicationException("oldValues cannot be null"));
            }

            // A null source is treated as empty settings, so the target is cleared; the result is
            // true only if it had entries.
            if (newValues == null)
            {
                // oldValues needs clearing 
                if (oldValues.Count == 0) return false;
                oldValues.Clear();
                return true;
            }

            // While silent, each SetString and Delete below only records a change. The finally
            // block turns Silent off again, which raises a single event if anything changed, even
            // when an exception escapes.
            oldValues.Silent = true;
            try
            {
                // look for name delta
                string[] commonNames, addedNames, deletedNames;

                bool anyChange = false;
                CompareNames(oldValues.Names, newValues.Names, out commonNames, out addedNames, out deletedNames);
                // Added and deleted names always count as a change; common names count only when
                // SetString reports that the value actually differed.
                if (addedNames != null)
                {
                    foreach (string name in addedNames)
                        oldValues.SetString(name, ((IStringLookup)newValues).GetString(name));
                    anyChange = true;
                }
                if (deletedNames != null)
                {
                    foreach (string name in deletedNames)
                        oldValues.Delete(name);
                    anyChange = true;
                }
                if (commonNames != null)
                {
                    foreach (string name in commonNames)
                    {
                        if (oldValues.SetString(name, ((IStringLookup)newValues).GetString(name)))
                        {
                            anyChange = true;
                        }
                    }
                }
                return anyChange;
            }
            finally
            {
                oldValues.Silent = false;
            }
        }
        #endregion IConfigurationSettings Members





        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
        }

        ~ConfigurationSettings()
        {
            Dispose(false);
        }

        #endregion
    }
}
