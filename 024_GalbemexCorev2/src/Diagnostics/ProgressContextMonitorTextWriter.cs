/*
 * Writes each progress signal as one line of text, indented once per level below the context that
 * was current at construction. It registers with a level count of 0, so it receives every deeper
 * level.
 */
using System;
using System.IO;

namespace Galbemex.Core.v2.Diagnostics
{
    public class ProgressContextMonitorTextWriter
    {
        TextWriter m_writer;
        /// <summary>
        /// AutoFlush pushes each line to the file as soon as it is written.
        /// </summary>
        public ProgressContextMonitorTextWriter (string path) : this (new StreamWriter (path) { AutoFlush = true })
        {
        }
        public ProgressContextMonitorTextWriter() : this (Console.Out)
        {
        }
        public ProgressContextMonitorTextWriter(TextWriter wr)
        {
            m_writer = wr;
            ProgressContext.AddMonitor (new ProgressContextMonitorDelegate(this.Write), 0);
        }
        bool m_useTimeStamp = false;
        public bool UseTimeStamp
        {
            get { return m_useTimeStamp; }
            set { m_useTimeStamp = value; }
        }
        string m_indent = "  ";
        public string Indent
        {
            get { return m_indent; }
            set { m_indent = value; }
        }
        public void Write(int level, ProgressContext pc)
        {
            if (m_useTimeStamp)
            {
                // The hh format gives the hour on a 12-hour clock, with no date.
                m_writer.Write (DateTime.Now.ToString ("hhmmss"));
                m_writer.Write (Indent);
            }
            for (int nn = 0; nn < level; nn++)
                m_writer.Write (Indent);
            // A null text writes an empty line.
            m_writer.WriteLine (pc.Text);
        }
    }
}
