namespace Galbemex.Core.v2.Threading
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// Guarding the acquisition of a lock after the pattern of ScopeGuard.
    /// The lock will be released deterministically at the end of the scope of
    /// the guard.
    /// </summary>
    /// <remarks>
    /// <para>To use it:
    /// <code>
    ///     NamedLockObject myLockObj = new NamedLockObject("myObj");
    ///     ...blah...
    ///     using (new LockGuard(myLockObj, Timeout.Infinite))
    ///     {
    ///         // The lock is first acquired when the using block is entered
    ///         // Do stuff on thread save state on myLockObj.
    ///     } // At this point the lock is released again so others can get it
    /// </code>
    /// </para>
    /// </remarks>
    public struct LockGuard : IDisposable
    {
        /// <summary>
        /// Null only when the struct was default-constructed, because the constructor throws
        /// instead of leaving it null.
        /// </summary>
        private Object m_lockObject;

        /// <summary>
        /// Construct a LockGuard on the specified obejct.
        /// Blocks execution until requested lock is acquired.
        /// </summary>
        /// <param name="lockObject">The object to lock on.</param>
        /// <exception cref="ArgumentNullException">
        /// The object parameter is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// timeout is a negative number and not equal to Timeout.Infinite, in milliseconds
        /// -or-
        /// timeout is greater than Int32.MaxValue./>.
        /// </exception>
        /// <exception cref="LockGuardTimeoutException">
        /// The attempt was aborted by the alloted timeout.
        /// </exception>
        public LockGuard(Object lockObject, int timeout)
        {
            // Checked before TryEnter, so a null object fails with an argument error and never
            // reaches Monitor.
            if (null == lockObject)
                throw new ArgumentNullException("lockObject");

            // Setting timeout to infinit is ok, it is defined as -1
            if (0 > timeout && Timeout.Infinite != timeout) // other negative values are not ok, will raiase OutOfRange exception
                throw new ArgumentOutOfRangeException("timeout", "The timeout must be a positive number of milliseconds.");

            m_lockObject = lockObject;
            // On timeout the lock is not held and the constructor throws, so Dispose is never
            // called for this guard.
            if (!Monitor.TryEnter(m_lockObject, timeout))
            {
                throw new LockGuardTimeoutException(
                    String.Format(
                    "An attempt on acquiring a lock on {0} timed out. Timeout was set to {1} milliseconds.",
                    m_lockObject, timeout));
            }
        }

        /// <summary>
        /// Release the lock held by this guard.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Because LockGuard is a struct, copying it and disposing both copies would call
            // Monitor.Exit twice.
            if (null != m_lockObject)
            {
                // Must run on the thread that entered the lock; Monitor locks belong to a thread.
                Monitor.Exit(m_lockObject);
            }
            else
            {
                Debug.Assert(false, "Never use the default constructor of LockGuard. You will not get a lock!");
            }
        }
    }

    /// <summary>
    /// Specialized exception thrown by LockGuard if it fails to get the lock.
    /// </summary>
    public class LockGuardTimeoutException : ApplicationException
    {
        /// <summary>
        /// Construct an excpetion of specific message
        /// </summary>
        /// <param name="message">The message</param>
        public LockGuardTimeoutException(string message) : base(message) { }
    }
}
