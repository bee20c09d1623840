/*
 * Holds a tree of named string attributes and named child nodes, and converts it to and from text
 * in which each attribute is "name=value;" and each child is "name={...};". Attribute values are
 * escaped with a shared Escaper over "{};=" plus backslash. ValidateName keeps names free of those
 * characters, so the parser can split at the first '=' and end a value at the first unescaped
 * delimiter. FromString drives a recursive private parser that carries an offset through nested
 * children, and FromFile reuses that parser to read several nodes from one text. GetString makes a
 * node usable as an IStringLookup, and equality compares attributes and children by name
 * regardless of order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Galbemex.Core.v2.Diagnostics;

namespace Galbemex.Core.v2.Text
{
    [Serializable()]
    public class InfoNode : IStringLookup, IComparable
    {
        /// <summary>
        /// The constructor adds the backslash, so the list is "{};=\". The same list is the set of
        /// characters barred from names.
        /// </summary>
        static Escaper m_escaper = new Escaper("{};=", '\\');
        Dictionary<string, string> m_attributes = new Dictionary<string, string>();
        Dictionary<string, InfoNode> m_children = new Dictionary<string, InfoNode>();

        public InfoNode()
        {
        }

        /// <summary>
        /// Rejects null or empty names and any name containing one of "{};=\". Errors are raised
        /// through ApplicationMonitor.
        /// </summary>
        public static void ValidateName(string name)
        {
            if (name == null || name.Length == 0)
                ApplicationMonitor.ThrowException("Illegal with zero length name");
            var escapeChars = m_escaper.EscapeList.ToCharArray();
            int ixBadChar = name.IndexOfAny(escapeChars);
            if (ixBadChar >= 0)
                ApplicationMonitor.ThrowExceptionFormat("Found illegal character at offset {0} in name '{1}'", ixBadChar, name);
        }
        /// <summary>
        /// Turns a validation error into false. Only ApplicationException is caught, so this relies
        /// on ApplicationMonitor raising that type.
        /// </summary>
        public static bool IsNameValid(string name)
        {
            try
            {
                ValidateName(name);
            }
            catch (ApplicationException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate name. Attributes and children use separate
        /// dictionaries, so the same name can be used once in each.
        /// </summary>
        public void Add(string name, string value)
        {
            ValidateName(name);
            m_attributes.Add(name, value);
        }
        public void Add(string name, InfoNode value)
        {
            ValidateName(name);
            m_children.Add(name, value);
        }
        public InfoNode CreateChild(string name)
        {
            ValidateName(name);
            var child = new InfoNode();
            m_children.Add(name, child);
            return child;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            ToString(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Attributes are written before children. For example, a="x;y" with child c holding b="1"
        /// gives "a=x\;y;c={b=1;};". A null value is written as "a=;" and parses back as an empty
        /// string; a null child is written as "c={};" and parses back as an empty node.
        /// </summary>
        void ToString(StringBuilder sb)
        {
            foreach (var pair in m_attributes)
            {
                sb.Append(pair.Key);
                sb.Append('=');
                if (pair.Value != null)
                    sb.Append(m_escaper.Escape(pair.Value));
                sb.Append(';');
            }
            foreach (var pair in m_children)
            {
                sb.Append(pair.Key);
                sb.Append("={");
                if (pair.Value != null)
                    pair.Value.ToString(sb);
                sb.Append("};");
            }
        }

        public static InfoNode FromString(string sInfo)
        {
            // Null or empty text gives null. Otherwise one node must consume the whole text.
            if (sInfo == null || sInfo.Length == 0)
                return null;
            int offset = 0;
            InfoNode root = FromString(sInfo, ref offset);
            if (offset != sInfo.Length)
                ApplicationMonitor.ThrowException("Un-terminated info node string");
            return root;
        }



        /// <summary>
        /// Puts the text before '=' into name and returns the index just after '='. A missing '=',
        /// an empty name, or '=' as the last character throws.
        /// </summary>
        static int SplitToNameValue(string data, int ixStart, out string name)
        {
            int ix = data.IndexOf('=', ixStart);
            if (ix < 0)
                throw new ApplicationException(string.Format("Expecting = after name at offset {0}", ixStart));
            if (ix == ixStart)
                throw new ApplicationException(string.Format("Empty name at offset {0}", ixStart));
            if (ix == data.Length - 1)
                throw new ApplicationException(string.Format("Name without value at end of string"));
            name = data.Substring(ixStart, ix - ixStart);
            return ix + 1;
        }

        /// <summary>
        /// Each parser call stops after the '}' that closes a block opened with '{'. A text of
        /// consecutive "{...}" blocks therefore yields one node per block, while text not starting
        /// with '{' is read to its end as a single node. An empty file still yields one empty node,
        /// because the do-while calls the parser once before it checks the length.
        /// </summary>
        public static IEnumerable<InfoNode> FromFile(string path)
        {
            string fileContents;
            using (StreamReader sr = new StreamReader(path))
            {
                fileContents = sr.ReadToEnd();
            }
            int ix = 0;
            do
            {
                var result = FromString(fileContents, ref ix);
                yield return result;
            } while (ix < fileContents.Length);
        }

        static InfoNode FromString(string sInfo, ref int ixStart)
        {
            var info = new InfoNode();
            bool bInsideChild = false;
            while (ixStart < sInfo.Length)
            {
                // A leading '{' marks this call as parsing a child body, which must end at a
                // matching '}'.
                if (sInfo[ixStart] == '{')
                {
                    bInsideChild = true;
                    ++ixStart;
                }

                if (sInfo[ixStart] == '}')
                {
                    if (bInsideChild)
                    {
                        ++ixStart;
                        return info;
                    }
                    else
                        throw new ApplicationException(string.Format("Found end-of-child, }}, when not in child at offset {0}", ixStart));
                }
                string name;
                ixStart = SplitToNameValue(sInfo, ixStart, out name);
                // A value that starts with '{' is a child. The recursive call consumes the child
                // through its closing '}', and a ';' must come right after it.
                if (sInfo[ixStart] == '{')
                {
                    InfoNode child = FromString(sInfo, ref ixStart);
                    info.m_children.Add(name, child);
                    if (sInfo[ixStart] != ';')
                    {
                        throw new ApplicationException(string.Format("Expecting ; also after child nodes. Missing at offset {0}", ixStart));
                    }
                    ++ixStart;
                }
                else
                {
                    // The value runs to the first unescaped delimiter, which must be ';'. In
                    // "a=x\;y;" the escape at 3 covers the ';' at 4, the search resumes at 5, and
                    // the ';' at 6 ends the value, so "x\;y" unescapes to "x;y".
                    int ixEscaped = m_escaper.FindFirstUnescapedChar(sInfo, ixStart);
                    if (ixEscaped == -1)
                        ApplicationMonitor.ThrowException("Unable to decode info node string");
                    if (sInfo[ixEscaped] != ';')
                        throw new ApplicationException(string.Format("Expected ;, found {0} at offset {1}", sInfo[ixEscaped], ixStart));
                    string value = sInfo.Substring(ixStart, ixEscaped - ixStart);
                    value = m_escaper.Unescape(value);
                    info.m_attributes.Add(name, value);
                    ixStart = ixEscaped + 1;
                }
            }
            // Reaching the end while inside braces means a '{' has no closing '}'.
            if (bInsideChild)
                throw new ApplicationException(string.Format("Un-terminated child node"));
            return info;
        }

        /// <summary>
        /// Stores Message, Source and StackTrace as attributes and nests each inner exception,
        /// recursively, as a child named "InnerException".
        /// </summary>
        public static InfoNode FromException(Exception e)
        {
            var node = new InfoNode();
            node.Add("Message", e.Message);
            node.Add("Source", e.Source);
            node.Add("StackTrace", e.StackTrace);
            if (e.InnerException != null)
            {
                var inner = InfoNode.FromException(e.InnerException);
                node.Add("InnerException", inner);
            }
            return node;
        }

        public Dictionary<string, string> Attributes { get { return m_attributes; } }
        public Dictionary<string, InfoNode> Children { get { return m_children; } }
        /// <summary>
        /// Lists attribute names only; child names are the keys of Children.
        /// </summary>
        public string[] Names
        {
            get
            {
                string[] names = new string[Attributes.Count];
                Attributes.Keys.CopyTo(names, 0);
                return names;
            }
        }
        /// <summary>
        /// Indexes the dictionary directly, so a missing name throws KeyNotFoundException instead
        /// of returning null.
        /// </summary>
        public string GetString(string name)
        {
            return Attributes[name];
        }

        /// <summary>
        /// Nodes are equal when they have the same attribute names with values that CompareTo
        /// reports equal, and the same child names with recursively equal children.
        /// </summary>
        static bool IsEqual(InfoNode lhs, InfoNode rhs)
        {
            {
                int countLhs = 0;
                foreach (KeyValuePair<string, string> p1 in lhs.Attributes)
                {
                    countLhs++;
                    string s2 = null;
                    if (rhs.Attributes.TryGetValue(p1.Key, out s2))
                    {
                        int cmp = p1.Value.CompareTo(s2);
                        if (cmp != 0)
                            return false;
                    }
                    else
                        return false;
                }
                int countRhs = rhs.Attributes.Count;
                // Every lhs key was already found in rhs, so equal counts rule out extra keys in
                // rhs.
                if (countLhs != countRhs)
                    return false;
            }
            {
                Dictionary<string, InfoNode> ch1 = lhs.Children;
                Dictionary<string, InfoNode> ch2 = rhs.Children;
                if (ch1.Count != ch2.Count)
                    return false;

                foreach (KeyValuePair<string, InfoNode> p1 in ch1)
                {
                    InfoNode in2;
                    if (!ch2.TryGetValue(p1.Key, out in2))
                        return false;
                    if (!IsEqual(p1.Value, in2))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 0 for equal nodes and 1 otherwise, never a negative value, so it signals
        /// equality only and does not order nodes. An argument that is not an InfoNode fails the
        /// cast.
        /// </summary>
        public int CompareTo(Object obj)
        {
            InfoNode p2 = (InfoNode)obj;
            if (IsEqual(this, p2))
                return 0;
            else
                return 1;
        }
    }
}
