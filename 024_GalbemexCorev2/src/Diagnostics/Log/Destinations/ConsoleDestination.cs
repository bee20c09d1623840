/*
 * Writes formatted log entries to standard output in one of two forms. When the app console stream
 * exists, the configured pattern is rewritten once so that each {indent} and {unindent} becomes an
 * <IndentN> marker. The formatted text is then prefixed with a colour marker chosen from the
 * entry's severity and written. Otherwise the plain pattern is formatted and written as is.
 */
using System;
using System.Xml.Serialization;
using Galbemex.Core.v2.AppConsole;
using Galbemex.Core.v2.Diagnostics.Log.Format;


namespace Galbemex.Core.v2.Diagnostics.Log.Destinations
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.galbemex.com")]
    public class ConsoleDestination : DestinationSkeleton
    {
        private const string DEFAULT_PATTERN = "[{date}] [{app.name}] {severity}{indent}{newline}"
     + "[{callmethod}:{callfile}:{callline}] ThreadId: {thread.id} ThreadName: {thread.name} {categories} {newline}"
     + "{message}{newline}"
     + "{detail}{newline}"
     + "{exception}{unindent}{newline}";

        /// <summary>
        /// Rewritten copy of LogPattern, built on the first entry logged while the console stream
        /// exists and reused for every later entry.
        /// </summary>
        private string m_AppConsolePattern = null;
        /// <summary>
        /// Running indentation width, used only while the regex replacement walks the pattern; the
        /// evaluator changes it once per match, in pattern order.
        /// </summary>
        private int m_currentIndent = 0;

        public ConsoleDestination() : base("ConsoleDestination")
        {
        }

        protected override void Log(LogEntry entry)
        {
            if (ConsoleStream.IsCreated)
            {
                if (m_AppConsolePattern == null)
                {
                    m_AppConsolePattern = CreateAppConsoleLogPattern(LogPattern);
                }
                string formattedMessage = LogFormatter.FormatMessage(m_AppConsolePattern, entry, LogFormat);
                // The colour marker goes in front of the whole formatted text, so one colour
                // covers every line of the entry.
                formattedMessage = ColorCodeSeverityLevel(entry.SeverityLevel) + formattedMessage;
                Console.WriteLine(formattedMessage);
            }
            else
            {
                Console.WriteLine(LogFormatter.FormatMessage(LogPattern, entry, LogFormat));
            }
        }

        /// <summary>
        /// Maps severity to a colour marker: Important and anything above it is red; Warning, Info
        /// and Debug each get their own colour; any other level below Important gets grey.
        /// </summary>
        private static string ColorCodeSeverityLevel(Level severityLevel)
        {
            if (severityLevel >= Level.Important)
            {
                return "<Red>";
            }
            else if (severityLevel == Level.Warning)
            {
                return "<Yellow>";
            }
            else if (severityLevel == Level.Info)
            {
                return "<Cyan>";
            }
            else if (severityLevel == Level.Debug)
            {
                return "<Green>";
            }
            else
            {
                return "<Grey>";
            }
        }

        private string CreateAppConsoleLogPattern(string LogPattern)
        {
            //We need to turn {indent} and {unindent} into <IndentXX> so the appconsole can use it 
            m_currentIndent = 0;
            System.Text.RegularExpressions.Regex startLogRegex = new System.Text.RegularExpressions.Regex("({indent})|({unindent})");
            return startLogRegex.Replace(LogPattern, new System.Text.RegularExpressions.MatchEvaluator(IndentMatchEvaluator));
        }

        /// <summary>
        /// Group 1 is the {indent} alternative. Each {indent} adds 3 and each {unindent} subtracts
        /// 3, clamped at zero. In the default pattern, {indent} becomes &lt;Indent3&gt; and the
        /// later {unindent} becomes &lt;Indent0&gt;.
        /// </summary>
        private string IndentMatchEvaluator(System.Text.RegularExpressions.Match match)
        {
            if (match.Groups[1].Success)//Capture Indent
            {
                m_currentIndent += 3;
            }
            else //Unindent 
            {
                m_currentIndent -= 3;
            }
            m_currentIndent = Math.Max(0, m_currentIndent);
            return "<Indent" + m_currentIndent.ToString() + ">";
        }

        /// <summary>
        /// Builds a destination that logs on the caller's thread, because Synchronization is true,
        /// and uses the default multi-line pattern.
        /// </summary>
        public static ConsoleDestination CreateDefault()
        {
            ConsoleDestination destination = new ConsoleDestination();
            destination.Synchronization = true;
            destination.Enabled = true;
            destination.LogPattern = DEFAULT_PATTERN;
            return destination;
        }
    }
}
