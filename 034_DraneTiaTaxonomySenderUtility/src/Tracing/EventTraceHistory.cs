namespace DraneTia.TaxonomySender.Utility.Tracing
{
    using System.Collections.Specialized;

    /// <summary>
    /// Keeps a history of trace messages.
    /// </summary>
    public static class EventTraceHistory
    {
        /// <summary>
        /// The _messages holder.
        /// </summary>
        private static StringCollection _messages = new StringCollection();

        /// <summary>
        /// Gets the collection of string messages.
        /// </summary>
        /// <value>The messages.</value>
        public static StringCollection Messages
        {
            get
            {
                // The same collection instance lives for the whole application domain and is
                // shared by every listener and reader.
                return _messages;
            }
        }
    }
}
