namespace DraneTia.TaxonomySender.Utility.Tracing
{
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Base of the library's trace listeners: every event and data trace that passes the listener's
    /// <see cref="TraceListener.Filter" />, and every plain write, reaches <see cref="TraceEventCore" /> as one message.
    /// </summary>
    public abstract class BaseListener : TraceListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseListener" /> class.
        /// </summary>
        /// <param name="name">Name of the listener.</param>
        protected BaseListener(string name) : base(name)
        {
        }

        /// <inheritdoc />
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            if (this.Filter != null && !this.Filter.ShouldTrace(eventCache, source, eventType, id, message, null, null, null))
            {
                return;
            }

            this.TraceEventCore(eventCache, source, eventType, id, message);
        }

        /// <inheritdoc />
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            if (this.Filter != null && !this.Filter.ShouldTrace(eventCache, source, eventType, id, format, args, null, null))
            {
                return;
            }

            this.TraceEventCore(eventCache, source, eventType, id, args == null ? format : string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <inheritdoc />
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            this.TraceData(eventCache, source, eventType, id, new[] { data });
        }

        /// <inheritdoc />
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            if (this.Filter != null && !this.Filter.ShouldTrace(eventCache, source, eventType, id, null, null, null, data))
            {
                return;
            }

            this.TraceEventCore(eventCache, source, eventType, id, data == null ? string.Empty : string.Join(", ", data));
        }

        /// <summary>
        /// Writes a message; like the framework's listeners, plain writes are not filtered.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void Write(string message)
        {
            this.TraceEventCore(null, this.Name, TraceEventType.Information, 0, message);
        }

        /// <inheritdoc />
        public override void WriteLine(string message)
        {
            this.Write(message);
        }

        /// <summary>
        /// Handles one traced message.
        /// </summary>
        /// <param name="eventCache">The event cache.</param>
        /// <param name="source">The source.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="id">The id.</param>
        /// <param name="message">The message.</param>
        protected abstract void TraceEventCore(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message);
    }
}
