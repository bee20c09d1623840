/*
 * Defines the exception ThreadController throws on the starting thread, wrapping a worker's
 * unhandled exception as inner, or reporting disposal while the task still runs.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Shared.Utility.Threading
{
    [Serializable()]
    public class ThreadingException : Exception, ISerializable
    {
        public ThreadingException() : base()
        {
        }

        public ThreadingException(string message) : base(message)
        {
        }

        public ThreadingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor; all state is restored by the Exception base.
        /// </summary>
        protected ThreadingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
