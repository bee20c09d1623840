namespace DraneTia.Communicator.Requests
{
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using DraneTia.Communicator.Communicators;

    /// <summary>
    /// RequestFactory used for testing.
    /// </summary>
    public class TestRequestFactory : IRequestFactory
    {
        /// <summary>
        /// Requests come back first in, first out, whatever type is asked for. Enqueue them with
        /// Return in the order the code under test will create them.
        /// </summary>
        private Queue _queue = new Queue();

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T")]
        public T CreateRequest<T, R>() where T : RequestBase<R> where R : ResponseBase
        {
            // Dequeue throws InvalidOperationException on an empty queue. The cast throws if the
            // next item is not T.
            return (T)_queue.Dequeue();
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T")]
        public T CreateRequest<T, R>(string configSectionName)
            where T : RequestBase<R>
            where R : ResponseBase
        {
            // The config section name is ignored; the next queued request is returned.
            return (T)_queue.Dequeue();
        }

        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T")]
        public T CreateRequest<T, R>(CommunicatorBase communicator)
            where T : RequestBase<R>
            where R : ResponseBase
        {
            // The communicator is ignored and not assigned to the dequeued request.
            return (T)_queue.Dequeue();
        }

        /// <summary>
        /// Returns the specified request to the queue.
        /// </summary>
        /// <param name="request">The request.</param>
        public void Return(object request)
        {
            _queue.Enqueue(request);
        }

        /// <summary>
        /// Gets the next request if any.
        /// </summary>
        /// <returns></returns>
        public object Peek()
        {
            // Throws on an empty queue instead of returning null.
            return _queue.Peek();
        }
    }
}
