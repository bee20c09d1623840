/*
 * Escapes and unescapes strings by putting an escape character in front of every character from a
 * configured list. It uses that to pack a string array into one separator-joined string and to
 * split it back. Escape and Unescape are inverses for one Escaper. FindFirstUnescapedChar scans
 * escaped text for the next listed character that is not part of an escape pair, and
 * StringToStringArray uses it to find separators before it unescapes each piece. The static
 * helpers build a throwaway Escaper whose list is just the separator, and the constructor adds the
 * escape character to that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galbemex.Core.v2.Text
{
    public class Escaper
    {
        /// <summary>
        /// With the escape character in the list, Escape doubles it, so it can appear literally in
        /// the text; list "," with '\' is stored as ",\".
        /// </summary>
        public Escaper(string escapeList, char escapeChar)
        {
            //If escapeChar not in escapeList we add it.
            if (escapeList.IndexOf(escapeChar) < 0)
                escapeList += escapeChar.ToString();

            m_escapeList = escapeList;
            m_escapeChar = escapeChar;
        }
        string m_escapeList;
        public string EscapeList { get { return m_escapeList; } }

        char m_escapeChar;
        public char EscapeChar { get { return m_escapeChar; } }

        public string Escape(string unescaped)
        {
            StringBuilder sb = new StringBuilder(unescaped.Length + 100);
            foreach (char c in unescaped)
            {
                // Each listed character gets the escape character in front: with list ",\", the
                // text "a,b\c" becomes "a\,b\\c".
                if (m_escapeList.IndexOf(c) >= 0)
                    sb.Append(m_escapeChar);

                sb.Append(c);
            }
            return sb.ToString();
        }
        public string Unescape(string escaped)
        {
            StringBuilder res = new StringBuilder(escaped.Length);
            // justFoundEscape records whether the previous character was an unpaired escape.
            // setFoundEscape is reset for every character, so the pair "\\" gives one backslash
            // and clears the state.
            bool justFoundEscape = false;
            int ixAct = -1;
            foreach (char c in escaped)
            {
                bool setFoundEscape = false;
                ixAct++;
                if (m_escapeList.IndexOf(c) >= 0)
                {
                    if (justFoundEscape)
                    {
                        res.Append(c);
                    }
                    else
                    {
                        // Outside an escape pair, any listed character other than the escape
                        // character is rejected, so the input must look exactly like Escape
                        // output: "a\,b" gives "a,b", but "a,b" throws.
                        if (c == m_escapeChar)
                        {
                            setFoundEscape = true;
                        }
                        else
                        {
                            throw new ApplicationException(string.Format("Found un-escaped character {0} at offset {1} in {2} during un-escape", c, ixAct, escaped));
                        }
                    }
                }
                else
                {
                    // Only a listed character may follow an escape character; anything else is an
                    // error.
                    if (!justFoundEscape)
                        res.Append(c);
                    else
                    {
                        throw new ApplicationException(string.Format("Found character {0} escaped at offset {1} in {2} during un-escape", c, ixAct, escaped));
                    }
                }
                justFoundEscape = setFoundEscape;
            }
            // A trailing escape character has nothing left to escape.
            if (justFoundEscape)
                throw new ApplicationException(string.Format("Last character was escape character in {0} during un-escape", escaped));
            return res.ToString();
        }
        /// <summary>
        /// Returns the index of the first listed character at or after ixStart that is not the
        /// escape character and not escaped, or -1 if there is none. With list ",\" and "a\,b,c",
        /// the escape at 1 is checked to have a listed escapee at 2, the search resumes at 3, and 4
        /// is returned.
        /// </summary>
        public int FindFirstUnescapedChar(string escaped, int ixStart)
        {
            char[] escListChars = m_escapeList.ToCharArray();
            int ix = escaped.IndexOfAny(escListChars, ixStart);
            while (ix >= 0)
            {
                if (escaped[ix] != m_escapeChar)
                    return ix;
                // It throws on the same malformed pairs that Unescape rejects: an escape at the
                // end, or an escape followed by an unlisted character.
                if (++ix == escaped.Length)
                    throw new ApplicationException(string.Format("Found escape character as last character in {0}", escaped));
                if (m_escapeList.IndexOf(escaped[ix]) == -1)
                    throw new ApplicationException(string.Format("Escape character found at index {0} with bad escapee {1} in {2}", ix, escaped[ix], escaped));
                ix = escaped.IndexOfAny(escListChars, ++ix);
            }
            return -1;
        }

        public static string StringArrayToString(string[] sa, char separatorChar, char escapeChar)
        {
            // A null array gives null. Otherwise elements are escaped and joined: {"a,b","c"}
            // becomes "a\,b,c".
            if (sa == null)
                return null;
            var escSep = separatorChar.ToString();
            var escaper = new Escaper(escSep, escapeChar);
            StringBuilder sb = new StringBuilder();
            bool bFirst = true;
            foreach (string s in sa)
            {
                if (!bFirst)
                    sb.Append(separatorChar);
                else
                    bFirst = false;
                sb.Append(escaper.Escape(s));
            }
            return sb.ToString();
        }
        public static string StringArrayToString(string[] sa)
        {
            return StringArrayToString(sa, ',', '\\');
        }
        public static string[] StringToStringArray(string str, char separatorChar, char escapeChar)
        {
            var escSep = separatorChar.ToString();
            var escaper = new Escaper(escSep, escapeChar);
            List<string> l = new List<string>();

            // Null or empty text gives null, so an array holding only "" is written as "" and read
            // back as null.
            if (string.IsNullOrEmpty(str))
                return null;

            int next = 0;
            while (true)
            {
                // Reaching the end right after a separator adds a trailing empty element: "a,"
                // splits into {"a",""}.
                if (next == str.Length)
                {
                    l.Add("");
                    break;
                }
                // For "a\,b,c" the separator is found at 4, the piece "a\,b" unescapes to "a,b",
                // and next becomes 5. No separator remains after that, so "c" is added last.
                int ix = escaper.FindFirstUnescapedChar(str, next);
                if (ix >= 0)
                {
                    string sub = str.Substring(next, ix - next);
                    l.Add(escaper.Unescape(sub));
                    next = ix + 1;
                }
                else
                {
                    string sub = str.Substring(next);
                    l.Add(escaper.Unescape(sub));
                    break;
                }
            }
            return l.ToArray();
        }
        public static string[] StringToStringArray(string str)
        {
            return StringToStringArray(str, ',', '\\');
        }
    }
}
