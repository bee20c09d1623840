/*
 * Draws progress in one console area, with m_levels holding how many characters each level last
 * wrote. Levels 0 and 1 start a fresh line with the context text. Deeper levels backspace over
 * their own and any deeper output, write ": text" and blank any leftover characters. Only the
 * first five levels are drawn, whatever count is given to AddMonitor.
 */
using System;

namespace Galbemex.Core.v2.Diagnostics
{
    public class ProgressContextMonitorConsole
    {
        static readonly int MaxLen = 100;
        static readonly char[] s_spaces = new string(' ', MaxLen).ToCharArray ();
        /// <summary>
        /// Backspace characters, used to move the cursor left over earlier output.
        /// </summary>
        static readonly char[] s_bspaces = new string ('\x8', MaxLen).ToCharArray();

        int[] m_levels;
        int m_numWithNewlines = 2;
        public ProgressContextMonitorConsole (int numLevels)
        {
            m_levels = new int [5];
            ProgressContext.AddMonitor(
                new ProgressContextMonitorDelegate (this.Write), numLevels);
        }
        public ProgressContextMonitorConsole () : this(5)
        {
        }
        int PrepareLevel (int level)
        {
            int totalLen = 0;
            for (int hitLevel = m_numWithNewlines - 1; hitLevel < level; hitLevel++)
            {
                totalLen += m_levels[hitLevel];
            }
            int bakAtLen = 0;
            for (int setLevel = level; setLevel < m_levels.Length; setLevel++)
            {
                bakAtLen += m_levels[setLevel];
                m_levels[setLevel] = 0;
            }

            if (level < m_numWithNewlines)
            {
                Console.Out.WriteLine ();
                bakAtLen = 0;
            }
            else
            {
                string bs = new string ('\x8', bakAtLen);
                Console.Out.Write(bs);
            }
            return bakAtLen;
        }
        void Write(char [] ch, int len)
        {
            // Writes the buffer whole as often as needed; a length of 250 with 100-character
            // buffers is two full writes and then 50.
            while (len >= ch.Length)
            {
                Console.Out.Write (ch);
                len -= ch.Length;
            }
            Console.Out.Write (ch, 0, len);
        }

        void Erase(int cnt)
        {
            if (cnt <= 0)
                return;
            // The spaces overwrite the surplus old characters, and the backspaces return the
            // cursor to the end of the new text.
            Write (s_spaces, cnt);
            Write (s_bspaces, cnt);
        }

        int ClearOffsets(int level)
        {
            int res = 0;
            if (level < 0)
                level = 0;
            while (level < m_levels.Length)
            {
                res += m_levels[level];
                m_levels[level] = 0;
                level++;
            }
            return res;
        }

        int Write (int oldLen, params string[] stra)
        {
            // first delete old stuff
            Write(s_bspaces, oldLen);
            int len = 0;

            foreach (string s in stra)
            {
                Console.Out.Write(s);
                len += s.Length;
            }
            // Old output of 12 characters replaced by ": ab" leaves 8 characters for Erase to
            // blank. A longer new text makes the count negative, and nothing is erased.
            Erase (oldLen - len);
            return len;
        }
        public void Write(int level, ProgressContext pc)
        {
            if (level >= m_levels.Length)
                return;

            //
            // Prepare console to output at level. All other (succeding) levels will be cleared and
            // last level updated
            //
            if (level < m_numWithNewlines)
            {
                int bakAtLen = ClearOffsets (0);
                // A new line starts only when something was already written at some level.
                if (bakAtLen > 0)
                    Console.Out.WriteLine();
                if (pc.Text != null)
                {
                    // Level 0 and level 1 both record their length in slot 0.
                    m_levels[0] = pc.Text.Length;
                    Console.Out.Write(pc.Text);
                }
            }
            else
            {
                // clean up last output at this (and fwd) level(s)
                int bakAtLen = ClearOffsets (level);
                int newLen = 0;
                // only write update this if text has a singnificant text
                if (string.IsNullOrEmpty(pc.Text))
                    Write(bakAtLen);
                else
                    newLen = Write (bakAtLen, ": ", pc.Text);
                m_levels[level] = newLen;
            }
        }
    }
}
