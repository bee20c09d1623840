/*
 * Sends each formatted entry to the System.Diagnostics.Trace listeners; the factory builds a
 * synchronous, enabled instance with a default multi-line pattern.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Galbemex.Core.v2;
using Galbemex.Core.v2.Diagnostics.Log.Format;


namespace Galbemex.Core.v2.Diagnostics.Log.Destinations
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.galbemex.com")]
    public class TraceDestination : DestinationSkeleton
    {
        private const string DEFAULT_PATTERN = "[{date}] [{app.name}] {severity}{indent}{newline}"
        + "[{callmethod}:{callfile}:{callline}] ThreadId: {thread.id} ThreadName: {thread.name} {categories} {newline}"
        + "{message}{newline}"
        + "{detail}{newline}"
        + "{exception}{unindent}{newline}";

        /// <summary>
        ///  Default contructor
        /// </summary>
        public TraceDestination()
            : base("DebugConsoleDestination")
        {
            // AutoFlush is a process-wide Trace setting, so once any instance exists, every Trace
            // listener flushes after each write.
            Trace.AutoFlush = true;
        }

        protected override void Log(LogEntry entry)
        {
            string message = LogFormatter.FormatMessage(LogPattern, entry, LogFormat);
            // Trace.WriteLine is conditional on TRACE rather than DEBUG, so it is compiled in
            // whenever TRACE is defined for this assembly.
            Trace.WriteLine(message);
        }

        public static TraceDestination CreateDefault()
        {
            TraceDestination destination = new TraceDestination();
            destination.Synchronization = true;
            destination.Enabled = true;
            destination.LogPattern = DEFAULT_PATTERN;
            return destination;
        }
    }
}
