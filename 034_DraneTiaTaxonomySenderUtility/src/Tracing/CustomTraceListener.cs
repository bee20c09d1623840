namespace DraneTia.TaxonomySender.Utility.Tracing
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// A custom trace listener used to write event traces to a kept history.
    /// </summary>
    public class CustomTraceListener : BaseListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomTraceListener" /> class.
        /// </summary>
        /// <param name="name">Name of the listener.</param>
        public CustomTraceListener(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomTraceListener" /> class.
        /// </summary>
        public CustomTraceListener() : this("CustomTraceListener")
        {
        }

        /// <summary>
        /// Core method for trace event handling.
        /// </summary>
        /// <param name="eventCache">The event cache.</param>
        /// <param name="source">The source.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="id">The id.</param>
        /// <param name="message">The message.</param>
        protected override void TraceEventCore(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            // Every traced message is appended to the shared static history, so the history grows
            // for as long as the listener receives events. Nothing here removes entries, and the
            // add is not synchronised across threads.
            EventTraceHistory.Messages.Add(message);
        }

        /// <summary>
        /// Retrieves a string array of the attributes supported by this
        /// Trace Listener. 
        /// </summary>
        /// <returns>
        /// A string array naming the custom attributes supported by this listener;
        /// null if there are no custom attributes.
        /// </returns>
        protected override string[] GetSupportedAttributes()
        {
            // These are the only attribute names a listener entry in the configuration may carry.
            // Any other attribute on the listener element is rejected when the trace settings are
            // read.
            return new string[] { "Option1", "Option2" };
        }
    }
}
