/*
 * Implements the string rules for separator-delimited names: counting levels, testing ancestor and
 * direct-child relations, finding parents and last segments, and trimming and joining segments.
 * IsDescendentName and IsSameName ignore case unless the instance was built case-sensitive. The
 * empty string and a lone separator both count as the root. HierarchyCollection relies on
 * GetParentName, IsChildName and GetLocalName for its ancestor walk and child listing.
 */
using System;

namespace Galbemex.Core.v2.Collections
{
    public class HierarchyPath
    {
        bool m_isCaseSensitive;
        char m_separator;

        public char SeparatorChar
        {
            get { return m_separator; }
        }

        public bool CaseSensitive
        {
            get { return m_isCaseSensitive; }
        }

        public HierarchyPath(bool caseSensitive, char separator)
        {
            m_isCaseSensitive = caseSensitive;
            m_separator = separator;
        }

        /// <summary>
        /// Counts the separators after the first character, plus one, so a leading separator is not
        /// a level. With '/': "a" gives 1 and "a/b" gives 2. "/a" gives 1 because the search starts
        /// at index 1, and "" or "/" give 0.
        /// </summary>
        public int GetNameLevel(string name)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            if (name.Length == 1 && name[0] == m_separator) return 0;

            int count = 0;
            int index = 0;
            do
            {
                index = name.IndexOf(m_separator, index + 1);
                ++count;
            } while (index > 0);
            return count;
        }
        public bool IsRooted(string name)
        {
            return !string.IsNullOrEmpty(name) && name[0] == m_separator;
        }
        public bool IsRoot(string name)
        {
            return (string.IsNullOrEmpty(name) || name.Length == 1 && name[0] == m_separator);
        }

        public string[] SplitName(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            return path.Split(m_separator);
        }

        /// <summary>
        /// Outside the root case, the parent must be a strictly shorter prefix of the child,
        /// compared by the case rule, followed directly by a separator. Parent "a" matches "a/b/c"
        /// but not "ab" or "a".
        /// </summary>
        public bool IsDescendentName(string parent, string child)
        {
            if (string.IsNullOrEmpty(child))
            {
                return false;
            }
            else if (IsRoot(parent))
                return GetNameLevel(child) == 1; // one level deep; child name only
            else
            if (parent.Length >= child.Length) return false;
            else if (string.Compare(parent, 0, child, 0, parent.Length, !m_isCaseSensitive) != 0) return false;
            else
            {
                string cont = child.Substring(parent.Length);
                if (cont[0] != m_separator) return false;
                return true;
            }
        }
        public bool IsAncestorName(string up, string down)
        {
            return IsDescendentName(up, down);
        }
        public bool IsParentName(string up, string down)
        {
            return IsChildName(up, down);
        }
        public bool IsChildName(string parent, string child)
        {
            if (parent == null) parent = "";
            if (!IsDescendentName(parent, child)) return false;
            // A direct child has no further separator after the one that follows the parent. With
            // parent "a", the search in "a/b" starts at index 2 and finds nothing, giving true; in
            // "a/b/c" it finds index 3, giving false. For the root parent, Math.Min keeps the
            // start index inside the child.
            if (child.IndexOf(m_separator, Math.Min(parent.Length + 1, child.Length)) >= 0) return false;
            return true;
        }
        public bool IsSameName(string parent, string child)
        {
            return string.Compare(parent, child, !m_isCaseSensitive) == 0;
        }
        /// <summary>
        /// Cuts at the last separator: "a/b/c" gives "a/b", while "a" and "/a" both give "". Empty
        /// input is reported through ApplicationMonitor.ThrowException.
        /// </summary>
        public string GetParentName(string child)
        {
            if (string.IsNullOrEmpty(child))
            {
                ApplicationMonitor.ThrowException(new ApplicationException("A child name cannot be empty"));
            }

            int idx = child.LastIndexOf(m_separator);
            if (idx < 0) return "";
            return child.Substring(0, idx);
        }

        public string TrimSeparators(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            int start = 0;
            int len = path.Length;
            if (path[0] == m_separator)
            {
                start = 1;
                // A lone separator trims to the empty string.
                if ((len -= 1) == 0) return "";
            }
            // At most one separator is removed from each end: "/a/" gives "a", but "//a" gives
            // "/a".
            if (path[path.Length - 1] == m_separator) len--;
            return path.Substring(start, len);
        }

        public string MergeNameParts(string up, string down)
        {
            up = TrimSeparators(up);
            down = TrimSeparators(down);
            // Joins with exactly one separator and drops an empty side, so up "/a/" and down "b"
            // give "a/b".
            if (string.IsNullOrEmpty(up)) return down;
            if (string.IsNullOrEmpty(down)) return up;
            return up + m_separator + down;
        }

        public string GetLocalName(string path)
        {
            string[] localNames = SplitName(path);
            if (localNames == null || localNames.Length == 0) return "";
            return localNames[localNames.Length - 1];
        }
    }
}
