/*
 * Holds the line text and cursor shared by the console's line editors (manual, history, tab
 * completion) and draws the line through the console's markup writer. An "<Input>" tag opens each
 * redraw, and ShowCommandAtEnter closes it with "</Input>" when the line is executed. The cursor
 * position is a static field, so all editors share one cursor: -1 means the end of the text.
 */
using System;

namespace Galbemex.Core.v2.AppConsole
{
    abstract class CommandBase
    {
        protected string m_currentCommand = "";

        public virtual string CurrentCommand
        {
            get
            {
                return m_currentCommand;
            }
            set
            {
                // Replacing the text puts the cursor back at its end.
                m_cursorPosInCommand = -1;
                m_currentCommand = value;
            }
        }
        protected static string m_previousCommand = "";
        protected static int m_cursorPosInCommand = 0;

        private ConsoleColor m_currentColor;
        public virtual void OnExecuteCommand(string command)
        {
            m_currentCommand = "";
            m_cursorPosInCommand = -1;
        }
        public abstract void ProcessKey(ConsoleKeyInfo keyInfo);
        public abstract void ShowCurrentCommand();
        /// <summary>
        /// Shows command with given color on current console position
        /// </summary>
        /// <param name="cmnd">command</param>
        /// <param name="consoleColor">color</param>
        protected virtual void ShowCommand(string cmnd, ConsoleColor consoleColor, int cursorPos)
        {
            m_currentColor = consoleColor;
            // Recorded so ShowCommandAtEnter knows whether it must redraw the line plainly before
            // closing it.
            m_lastShowWasInverted = false;
            m_currentCommand = cmnd;
            string cursorCharStr = "";
            if (cursorPos != -1)
                cursorCharStr = string.Format("<Cursor{0}>", cursorPos);
            // cmnd may contain < which lies dormant until console write forces format validation
            // Protect any < in cmnd from this 
            cmnd = cmnd.Replace("<", "<<>");
            Console.Write("<Input><{0}>{1}{2}", consoleColor, cmnd, cursorCharStr);
        }

        /// <summary>
        /// Splits the text into three parts around the inverted range [invertStart, invertEnd).
        /// Example: "help" with 1 and 3 gives "h", inverted "el", and "p", each part escaped
        /// separately.
        /// </summary>
        protected virtual void ShowCommand(string cmnd, ConsoleColor consoleColor, int invertStart, int invertEnd, int cursorPos)
        {
            m_currentColor = consoleColor;
            m_lastShowWasInverted = true;
            m_currentCommand = cmnd;
            string preMatch = cmnd.Substring(0, invertStart).Replace("<", "<<>");
            string matchStr = cmnd.Substring(invertStart, invertEnd - invertStart).Replace("<", "<<>");
            string postMatch = cmnd.Substring(invertEnd).Replace("<", "<<>");
            string cursorCharStr = "";
            if (cursorPos != -1)
                cursorCharStr = string.Format("<Cursor{0}>", cursorPos);
            Console.Write("<Input><{0}>{1}<Invert>{2}</Invert>{3}{4}", consoleColor, preMatch, matchStr, postMatch, cursorCharStr);
        }

        bool m_lastShowWasInverted = false;
        public void ShowCommandAtEnter()
        {
            // Repeat partial output which wasn't available if last operation was only one that filled buffer.
            if (m_lastShowWasInverted)
                ShowCommand(m_currentCommand, m_currentColor, -1);
            Console.WriteLine("</Input>");
        }

        /// <summary>
        /// Reading -1 gives the text length; writing any value at or past the end stores -1. With
        /// "abc", setting 3 stores -1 and reads back 3, while setting 1 stays 1.
        /// </summary>
        protected int CursorPosInCommand
        {
            get
            {
                return m_cursorPosInCommand == -1 ? m_currentCommand.Length : m_cursorPosInCommand;
            }
            set
            {
                m_cursorPosInCommand = value >= m_currentCommand.Length ? -1 : value;
            }
        }

    }
}
