/*
 * Keeps executed command lines for recall with the arrow and page keys. The list runs from oldest
 * to newest and holds no duplicates: re-running a line moves it to the end. Position -1 stands for
 * the manual text saved when history mode was entered, so stepping off either end returns to what
 * the user was typing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galbemex.Core.v2.AppConsole
{
    /// <summary>
    /// Class to handle command history
    /// </summary>
    class CommandHistory : CommandBase
    {
        private string m_currentManualCommand;

        int m_commandPos;
        internal void SetCurrentManualCommand(string currentCommand)
        {
            m_currentManualCommand = currentCommand;
            // MainLoop calls this each time it switches into history mode, so browsing always
            // starts from the manual text.
            m_commandPos = -1;
        }
        
        List<string> m_commandHistory = new List<string>();

        public override void ProcessKey(ConsoleKeyInfo keyInfo)
        {
            // With history ["a","b","c"], Up from -1 wraps to 2 ("c"), then 1 ("b"). Down from 2
            // goes past the end to -1, which shows the manual text. Up from 0 also gives -1.
            if (keyInfo.Key == ConsoleKey.UpArrow)
            {
                m_commandPos--;
                if (m_commandPos < -1)
                    m_commandPos = m_commandHistory.Count - 1;
            }
            else if (keyInfo.Key == ConsoleKey.DownArrow)
            {
                m_commandPos++;
                if (m_commandPos >= m_commandHistory.Count)
                    m_commandPos = -1;
            }
            else if (keyInfo.Key == ConsoleKey.PageDown)
            {
                m_commandPos = m_commandHistory.Count - 1;
            }
            else if (keyInfo.Key == ConsoleKey.PageUp)
            {
                // PageUp jumps to the oldest entry and PageDown to the newest; on an empty list
                // both give -1.
                m_commandPos = m_commandHistory.Count > 0 ? 0 : -1;
            }
            else
                throw new Exception("Unsupported key");
            ShowCurrentCommand();
        }
        public override void ShowCurrentCommand()
        {
            if (m_commandPos == -1)
                ShowCommand(m_currentManualCommand, ConsoleColor.Green, -1);
            else
                ShowCommand(m_commandHistory[m_commandPos], ConsoleColor.Yellow, -1);
        }

        public override void OnExecuteCommand(string command)
        {
            base.OnExecuteCommand(command);
            // Empty lines are not stored.
            if (!string.IsNullOrEmpty(command))
                AddExecutedCommand(command);
        }
        internal void AddExecutedCommand(string command)
        {
            if (m_commandHistory.Contains(command))
                m_commandHistory.Remove(command);
            m_commandHistory.Add(command);
        }
        internal void Clear()
        {
            m_commandHistory.Clear();
        }
        internal void Show()
        {
            StringBuilder history = new StringBuilder();
            history.AppendLine("<Green><Block><Yellow>Previous commands</Yellow>");
            foreach (string cmnd in m_commandHistory)
            {
                string outStr = "<Yellow>" + cmnd;
                // Inserts a colour change before the first space, so the command name shows in
                // yellow and its parameters in white: "echo hi" becomes "<Yellow>echo<White> hi".
                if (outStr.IndexOf(' ') != -1)
                    outStr = outStr.Insert(outStr.IndexOf(' '), "<White>");
                history.AppendLine(outStr);
            }
            Console.WriteLine(history);
        }

    }
}
