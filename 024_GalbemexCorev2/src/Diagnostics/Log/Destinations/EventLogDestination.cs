/*
 * Writes each formatted log entry to the Windows event log, using the app domain's friendly name
 * as the event source. That name is read once per process. Important through Fatal become Error
 * entries, Warning becomes Warning, and every other level becomes Information. An exception from
 * the write is passed to Debug.Fail instead of being thrown to the caller.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using Galbemex.Core.v2.Diagnostics.Log.Format;


namespace Galbemex.Core.v2.Diagnostics.Log.Destinations
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.galbemex.com")]
    public class EventLogDestination : DestinationSkeleton
    {
        /// <summary>
        /// Shared by all instances and set once by the static constructor, so every instance writes
        /// under the same source name.
        /// </summary>
        private static string m_strApplicationName;
        private bool disposed = false;
        private const string DEFAULT_PATTERN = "[{date}] [{app.name}] {severity} {indent}{newline}"
                               + "[{callmethod}:{callfile}:{callline}] ThreadId: {thread.id} ThreadName: {thread.name} {newline}"
                               + "{message}{newline}"
                               + "{detail}{newline}"
                               + "{exception}{unindent}{newline}";


        static EventLogDestination()
        {
            m_strApplicationName = AppDomain.CurrentDomain.FriendlyName;
        }

        public EventLogDestination()
            : base("EventLogDestination")
        {
            Enabled = true;
            Synchronization = true;
            LogPattern = DEFAULT_PATTERN;
            LogFormat = Format.Formatting.Text;
        }

        ~EventLogDestination()
        {
            Dispose(false);
        }

        /// <summary>
        /// Marks only this subclass as disposed; the base call then sets its own flag and wakes the
        /// queue worker so it stops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        protected override void Log(LogEntry entry)
        {
            // Locking on the instance serialises writes, whether Log is called from the caller's
            // thread or from the queue worker.
            lock (this)
            {
                if (entry != null)
                {
                    string message = LogFormatter.FormatMessage(LogPattern, entry, LogFormat);
                    WriteEntry(message, (int)entry.SeverityLevel);
                }
                else
                {
                    throw new ArgumentNullException("LogEntry cannot be null");
                }
            }
        }

        private void WriteEntry(string message, int type)
        {
            // Information is the fallback type for any level not matched by the two tests below.
            EventLogEntryType logType = EventLogEntryType.Information;

            if (type >= (int)Level.Important && type <= (int)Level.Fatal)
            {
                logType = EventLogEntryType.Error;
            }
            else if (type == (int)Level.Warning)
            {
                logType = EventLogEntryType.Warning;
            }

            try
            {
                EventLog.WriteEntry(m_strApplicationName, message, logType);
            }
            catch (Exception exc)
            {
                // The text passed to Debug.Fail includes the source name, the message and the
                // chosen entry type, so the failed write can be seen in debug output.
                string strOutput = "EventLogDestination, WriteEntry: Failed to write to eventlog, " + m_strApplicationName + ", " + message + ", " + logType.ToString(); ;
                System.Diagnostics.Debug.Fail(strOutput,
                    exc.Message + "\r\n" + exc.StackTrace);
            }
        }
    }
}
