/*
 * Keeps a sorted list of strings with no duplicates under a comparer, either ordinal or ordinal
 * ignore-case. Every add appends and then calls Normalize, which sorts the list and drops entries
 * the comparer treats as equal, so the list always stays in comparer order. The intersection,
 * subset and equality checks rely on that order and make one forward pass over each sequence.
 * Mutations and ToArray lock the list, while enumeration hands out the list's own enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Galbemex.Core.v2.Text
{
    //Contains a set of strings without doublers, the data is always normalized.
    public class StringSet : IEnumerable<string>
    {
        IComparer<string> m_nameComparer;
        List<string> m_collection;

        public IComparer<string> NameComparer
        {
            get
            {
                return m_nameComparer;
            }
        }
        public static StringSet CreateCaseSensitive()
        {
            return new StringSet(false);
        }
        public static StringSet CreateCaseInsensitive()
        {
            return new StringSet(true);
        }
        public StringSet(bool ignoreCase)
            : this(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal)
        {
        }
        public StringSet(IComparer<string> sc)
        {
            m_nameComparer = sc;
            m_collection = new List<string>();
        }
        /// <summary>
        /// All sequences are appended before a single Normalize. AddUnion passes its StringSets
        /// through here as string sequences.
        /// </summary>
        public void AddRange(params IEnumerable<string>[] coll)
        {
            lock (m_collection)
            {
                for (int i = 0; i < coll.Length; i++)
                    m_collection.AddRange(coll[i]);
                Normalize();
            }
        }
        public void Add(params string[] strArr)
        {
            lock (m_collection)
            {
                m_collection.AddRange(strArr);
                Normalize();
            }
        }
        public string[] ToArray()
        {
            lock (m_collection)
            {
                return m_collection.ToArray();
            }
        }
        public void Clear()
        {
            lock (m_collection)
            {
                m_collection.Clear();
            }
        }
        public void AddUnion(params StringSet[] set)
        {
            AddRange(set);
        }
        List<string> Intersect(IEnumerable<string> op1, IEnumerable<string> op2)
        {
            return Intersect(op1.GetEnumerator(), op2.GetEnumerator());
        }
        /// <summary>
        /// Merges two sequences sorted by m_nameComparer: the smaller side advances and matches are
        /// kept. For {a,b,d} and {b,c,d}: a&lt;b advances the first, b matches, d&gt;c advances the
        /// second, and d matches, giving {b,d}.
        /// </summary>
        List<string> Intersect(IEnumerator<string> op1, IEnumerator<string> op2)
        {
            List<string> ret = new List<string>();
            if (!op1.MoveNext())
                return ret;
            if (!op2.MoveNext())
                return ret;

            while (true)
            {
                var cmp = m_nameComparer.Compare(op1.Current, op2.Current);
                if (cmp < 0)
                {
                    if (!op1.MoveNext())
                        break; // op1 iterated through
                    continue;
                }
                else if (cmp > 0)
                {
                    if (!op2.MoveNext())
                        break; // op2 iterated through
                    continue;
                }


                ret.Add(op1.Current);
                if (!op1.MoveNext())
                    break;
                if (!op2.MoveNext())
                    break; // Seems wrong but is correct, if op2 has more elements there are no more elements in common
            }
            return ret;
        }
        /// <summary>
        /// Adds the intersection of the given sets to this set's existing content rather than
        /// replacing it. A single set is added whole, and more sets are folded in pairwise.
        /// </summary>
        public void AddIntersection(params StringSet[] set)
        {
            if (set.Length == 0)
                return;
            else if (set.Length == 1)
                AddRange(set[0]);
            else
            {
                var res = Intersect(set[0], set[1]);
                for (int ni = 2; ni < set.Length; ni++)
                {
                    res = Intersect(res, set[ni]);
                }
                AddRange(res);
            }
        }

        /// <summary>
        /// Walks this set once. For each subset element it advances until it meets an equal entry,
        /// which means found, or a greater one, which means absent. With this set {a,c,e}, the
        /// subset {c,e} gives true, while {b} passes a, meets the greater c and gives false. An
        /// empty subset gives true.
        /// </summary>
        public bool HasSubset(StringSet subSet)
        {
            lock (this)
            {
                var op2 = GetEnumerator();
                foreach (string s2 in subSet)
                {
                    bool found = false;
                    while (op2.MoveNext())
                    {
                        int cmp = m_nameComparer.Compare(s2, op2.Current);
                        if (cmp == 0)
                        {
                            found = true;
                            break;
                        }
                        else if (cmp < 0)
                            return false;
                    }
                    if (!found)
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// True when both have the same length and are pairwise equal under the comparer, in order.
        /// </summary>
        public bool IsEqual(StringSet subSet)
        {
            lock (this)
            {
                var op2 = GetEnumerator();
                foreach (string s2 in subSet)
                {
                    if (!op2.MoveNext())
                        return false;
                    if (m_nameComparer.Compare(s2, op2.Current) != 0)
                        return false;
                }
                return !op2.MoveNext();
            }
        }
        public override bool Equals(object obj)
        {
            // An argument that is not a StringSet fails the cast.
            StringSet p2 = (StringSet)obj;
            return IsEqual(p2);
        }
        public override int GetHashCode()
        {
            // XOR of the element hashes, so element order does not change the result.
            int hash = 0;
            foreach (var str in this)
            {
                if (str != null)
                    hash ^= str.GetHashCode();
            }
            return hash;
        }
        /// <summary>
        /// After sorting, equal entries are adjacent, and each run of them is cut to its first
        /// entry. With ignore case, {"b","A","a"} keeps whichever of "A" and "a" the sort puts
        /// first.
        /// </summary>
        void Normalize()
        {
            m_collection.Sort(m_nameComparer);
            for (int i = 0; i < m_collection.Count; i++)
            {
                var j = i + 1;
                while (j < m_collection.Count)
                {
                    if (m_nameComparer.Compare(m_collection[i], m_collection[j]) != 0)
                    {
                        break;
                    }
                    m_collection.RemoveAt(j);
                }
            }
        }

        public static string[] RemoveDuplicateNamesIgnoreCase(params IEnumerable<string>[] args)
        {
            var res = new StringSet(true);
            res.AddRange(args);
            return res.ToArray();
        }
        public static string[] RemoveDuplicateNamesUseCase(params IEnumerable<string>[] args)
        {
            var res = new StringSet(false);
            res.AddRange(args);
            return res.ToArray();
        }
        /// <summary>
        /// Not locked. Changing the set during enumeration makes the List enumerator throw.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return m_collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)m_collection).GetEnumerator();
        }
    }
}
