/*
 * Pairs a name with a value in an immutable entry, and can filter a sequence of entries so that
 * each name appears once.
 */
using System.Collections;
using System.Collections.Generic;

namespace Galbemex.Core.v2.Collections
{
    public class NamedEntry<T>
    {
        string m_name;
        T m_value;

        public NamedEntry(string name, T val)
        {
            m_name = name;
            m_value = val;
        }

        public string Name
        {
            get { return m_name; }
        }

        public T Value
        {
            get { return m_value; }
        }

        // remove duplicates (same name) using an Enumartor
        public static IEnumerable<NamedEntry<T>> RemoveDuplicates(IEqualityComparer<string> comp, IEnumerable<NamedEntry<T>> src)
        {
            Dictionary<string, T> names = new Dictionary<string, T>(comp);
            foreach (NamedEntry<T> entry in src)
            {
                // The filter is lazy. The first entry for each name wins and later ones are
                // skipped, with the comparer deciding which names count as equal; a
                // case-insensitive comparer treats "A" and "a" as duplicates.
                if (names.ContainsKey(entry.Name)) continue; // duplicate entry
                names[entry.Name] = entry.Value;
                yield return entry;
            }
        }
    }
}
