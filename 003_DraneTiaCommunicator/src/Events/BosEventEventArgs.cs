/*
 * Event data that carries a stream with an event's contents; the stream is set once in the
 * constructor and is read-only to callers.
 */
namespace DraneTia.Communicator.Events
{
    using System;
    using System.IO;

    public sealed class BosEventEventArgs : EventArgs
    {
        public BosEventEventArgs(Stream eventContents)
        {
            EventContents = eventContents;
        }

        public Stream EventContents
        {
            get;
            private set;
        }
    }
}
